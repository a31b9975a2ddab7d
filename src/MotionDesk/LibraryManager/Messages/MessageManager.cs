/*
 * Wraps a single message wrapper, built from the fixed module numbers and name, behind a lazily
 * created instance that the rest of the library uses to show messages and questions. Submit passes
 * a message through and returns the wrapper's answer, which callers compare to "Yes".
 * OpenMessageGroup pushes a lazy context and CloseLastMessageGroup pops and disposes the newest
 * one, so groups close in reverse order of opening. Dispose releases the wrapper and any contexts
 * still open.
 */
using System;
using System.Collections.Generic;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Common.MessageHandler;

namespace torneTec.MotionDesk.LibraryManager.Messages
{
    public class MessageManager : IDisposable
    {
        #region Fields

        private const string m_ModuleName = "MotionDeskLibraryManager";
        private const int m_MainModuleNumber = 31;
        private const int m_SubModuleNumber = 4;

        private static MessageManager instance;
        private IMessageWrapper m_messageWrapper;
        /// <summary>
        /// Open message groups, newest on top.
        /// </summary>
        private Stack<IContext> m_contextCollection = new Stack<IContext>();
        #endregion Fields

        #region Constructors
        private MessageManager()
        {
            m_messageWrapper = new torneTec.Common.MessageHandler.MessageWrapper.MessageWrapper(m_MainModuleNumber, m_SubModuleNumber, m_ModuleName);
        }
        #endregion Constructors

        #region IDisposable implementation

        public void Dispose()
        {
            if (null != m_messageWrapper)
            {
                m_messageWrapper.Dispose();
            }

            if (m_contextCollection.Count > 0)
            {
                // A stack enumerates from the top, so the newest open group is disposed first.
                foreach (IContext context in m_contextCollection)
                {
                    context.Dispose();
                }
                m_contextCollection.Clear();
            }
        }
        #endregion IDisposable implementation

        #region Public Methods
        public object Submit(BaseMessage msg)
        {
            return SubmitInternal(msg);
        }

        public void OpenMessageGroup(BaseMessage msg)
        {
            if (null != m_messageWrapper)
            {
                m_contextCollection.Push(m_messageWrapper.CreateLazyContext(msg));
            }
        }

        public void CloseLastMessageGroup()
        {
            // Closing with no open group does nothing.
            if (m_contextCollection.Count > 0)
            {
                IContext lastContext = m_contextCollection.Pop();
                lastContext.Dispose();
            }
        }
        #endregion Public Methods

        #region Properties

        public static MessageManager Instance
        {
            get
            {
                // Built on first use; later calls return the same object.
                if (null == instance)
                {
                    instance = new MessageManager();
                }
                return instance;
            }
        }
        #endregion Properties

        private object SubmitInternal(BaseMessage msg)
        {
            object result = null;

            if (null != m_messageWrapper)
            {
                result = m_messageWrapper.Submit(msg);
            }

            // Null when there is no wrapper.
            return result;
        }
    }
}

// Stand-in for the host's message framework torneTec.Common.MessageHandler: messages keep their
// numbers, severity, dialog format and parameters; MessageWrapper.Submit shows a message box with
// the buttons of the DialogFormat and returns the button pressed ("Yes", "No", "OK", "Cancel"), or
// "Cancel" for a box closed without a button; DialogFormat.None writes the message to the console
// and returns "OK".
namespace torneTec.Common.MessageHandler
{
    using System;
    using System.Collections.Generic;

    public enum Severity
    {
        Information = 0,
        Warning = 1,
        Error = 3,
        Question = 6,
    }

    public enum DialogFormat
    {
        None = 0,
        OK = 1,
        OKCancel = 2,
        YesNo = 3,
        YesAllNo = 4,
        YesNoCancel = 5,
        Error = 8,
    }

    [Serializable]
    public class BaseMessage
    {
        private readonly List<object> parameters = new List<object>();

        protected BaseMessage(Severity severity)
        {
            Severity = severity;
        }

        public Severity Severity { get; private set; }

        public string ModuleName { get; set; }

        public int MainModuleNumber { get; set; }

        public int SubModuleNumber { get; set; }

        public int MessageCode { get; set; }

        public DialogFormat DialogFormat { get; set; }

        public IList<object> Parameters
        {
            get { return parameters; }
        }

        public void AddParameter(object parameter)
        {
            parameters.Add(parameter);
        }

        public override string ToString()
        {
            string text = GetType().Name + " (" + MainModuleNumber + "." + SubModuleNumber + "." + MessageCode + ")";
            return parameters.Count == 0 ? text : text + ": " + string.Join(", ", parameters);
        }
    }

    public interface IContext : IDisposable
    {
    }
}

namespace torneTec.Common.MessageHandler.MessageWrapper
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public interface IMessageWrapper : IDisposable
    {
        object Submit(BaseMessage message);

        IContext CreateLazyContext(BaseMessage message);
    }

    public class MessageWrapper : IMessageWrapper
    {
        private static readonly Queue<string> queuedAnswers = new Queue<string>();
        private readonly string moduleName;

        public MessageWrapper(int mainModuleNumber, int subModuleNumber, string moduleName)
        {
            this.moduleName = moduleName;
        }

        /// <summary>For a test's own call: the answers the next message boxes give, in order.</summary>
        public static void QueueAnswers(params string[] answers)
        {
            foreach (string answer in answers)
            {
                queuedAnswers.Enqueue(answer);
            }
        }

        /// <summary>How many queued answers are still unused.</summary>
        public static int PendingAnswers
        {
            get { return queuedAnswers.Count; }
        }

        public static void ClearAnswers()
        {
            queuedAnswers.Clear();
        }

        public object Submit(BaseMessage message)
        {
            string[] buttons = Buttons(message.DialogFormat);
            if (buttons.Length == 0)
            {
                Console.WriteLine(moduleName + ": " + message);
                return "OK";
            }
            if (queuedAnswers.Count > 0)
            {
                Console.WriteLine(moduleName + ": " + message + " -> " + queuedAnswers.Peek());
                return queuedAnswers.Dequeue();
            }
            return Show(moduleName + " - " + message.Severity, message.ToString(), buttons);
        }

        public IContext CreateLazyContext(BaseMessage message)
        {
            return new Context();
        }

        public void Dispose()
        {
        }

        private static string[] Buttons(DialogFormat format)
        {
            switch (format)
            {
                case DialogFormat.None: return new string[0];
                case DialogFormat.OKCancel: return new[] { "OK", "Cancel" };
                case DialogFormat.YesNo: return new[] { "Yes", "No" };
                // Every caller of a YesAllNo question takes "Yes" or "No" only.
                case DialogFormat.YesAllNo: return new[] { "Yes", "No" };
                case DialogFormat.YesNoCancel: return new[] { "Yes", "No", "Cancel" };
                default: return new[] { "OK" };
            }
        }

        private static string Show(string caption, string text, string[] buttons)
        {
            string answer = "Cancel";
            using (Form box = new Form())
            {
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.MinimizeBox = box.MaximizeBox = box.ShowInTaskbar = false;
                box.ClientSize = new Size(Math.Max(360, buttons.Length * 90 + 20), 110);
                box.Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(box.ClientSize.Width - 24, 50) });
                for (int i = 0; i < buttons.Length; i++)
                {
                    string name = buttons[i];
                    Button button = new Button { Text = name, Name = name, Location = new Point(box.ClientSize.Width - (buttons.Length - i) * 90, 72), Size = new Size(80, 26) };
                    button.Click += (s, e) => { answer = name; box.Close(); };
                    box.Controls.Add(button);
                }
                box.ShowDialog();
            }
            return answer;
        }

        private class Context : IContext
        {
            public void Dispose()
            {
            }
        }
    }
}

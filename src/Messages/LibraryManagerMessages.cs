/*
 * Defines the library manager's user messages, one serializable BaseMessage subclass per message,
 * each fully built in its constructor. Every constructor passes a severity to the base class. It
 * then sets the same module name, main module number 31 and sub-module number 4, a message code
 * unique within this file (1 to 25), and the dialog format that decides which buttons are offered.
 * Constructors that take an argument forward it through AddParameter after the other fields are
 * set. A caller builds one of these and hands it to MessageManager.Instance.Submit, as
 * GroupManagerDlg does when a group folder already exists.
 */
using System;
using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
   /// <summary>
   /// Information message with no parameter and DialogFormat.None, so no buttons are requested;
   /// code 1 starts the sequence that each later class continues by one.
   /// </summary>
   [Serializable()]
   public class IDS_COMPONENT_INITIALIZED : BaseMessage
   {
      public IDS_COMPONENT_INITIALIZED()
         : base(Severity.Information)
      {
         ModuleName = "MotionDeskLibraryManager";
         MainModuleNumber = 31;
         SubModuleNumber = 4;
         MessageCode = 1;
         DialogFormat = DialogFormat.None;
      }
   }
    
   /// <summary>
   /// Warning using the YesNo format, so the caller gets a two-way answer rather than OK or Cancel;
   /// code 2.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_LIBRARY_MIGRATION: BaseMessage
   {
       public IDS_WARNING_LIBRARY_MIGRATION()
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 2;
           DialogFormat = DialogFormat.YesNo;
       }
   }
   /// <summary>
   /// Information carrying one object parameter and offering only an OK button; code 3.
   /// </summary>
   [Serializable()]
   public class IDS_INFORMATION_IMPORT_OBJECT_SUCCESS : BaseMessage
   {
       public IDS_INFORMATION_IMPORT_OBJECT_SUCCESS(Object param1)
           : base(Severity.Information)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 3;
           DialogFormat = DialogFormat.OK;
           AddParameter(param1);
       }
   }

   /// <summary>
   /// Question with the YesAllNo format and no parameter; code 4.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_IMPORT_SELECTED_OBJECT : BaseMessage
   {
       public IDS_QUESTION_IMPORT_SELECTED_OBJECT()
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 4;
           DialogFormat = DialogFormat.YesAllNo;
       }
   }

   /// <summary>
   /// Question that names one object through its parameter, using the same YesAllNo format as code
   /// 4; code 5.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_DELETE_SIMPLEOBJECT : BaseMessage
   {
       public IDS_QUESTION_DELETE_SIMPLEOBJECT(Object param1)
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 5;
           DialogFormat = DialogFormat.YesAllNo;
           AddParameter(param1);
       }
   }

   /// <summary>
   /// Warning with OKCancel and no parameter; code 6.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_PASTE_OBJECT : BaseMessage
   {
       public IDS_WARNING_PASTE_OBJECT()
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 6;
           DialogFormat = DialogFormat.OKCancel;
       }
   }

   /// <summary>
   /// Warning with OKCancel and no parameter, built the same way as code 6; code 7.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_KEYWORDS_EXISTS : BaseMessage
   {
       public IDS_WARNING_KEYWORDS_EXISTS()
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 7;
           DialogFormat = DialogFormat.OKCancel;
       }
   }

   /// <summary>
   /// Question with the YesNo format; code 8.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_SAVE_PROPERTIES : BaseMessage
   {
       public IDS_QUESTION_SAVE_PROPERTIES()
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 8;
           DialogFormat = DialogFormat.YesNo;
       }
   }

   /// <summary>
   /// The only message here whose parameter is typed String rather than Object. GroupManagerDlg
   /// passes the text-box text here when IsGroupExists reports the group path already present. Code
   /// 9.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_CREATE_GROUPOBJECT : BaseMessage
   {
       public IDS_WARNING_CREATE_GROUPOBJECT(String Param1)
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 9;
           DialogFormat = DialogFormat.OKCancel;
           AddParameter(Param1);
       }
   }

   /// <summary>
   /// Warning with OKCancel that carries one object parameter; code 10.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_OBJECT_RENAME : BaseMessage
   {
       public IDS_WARNING_OBJECT_RENAME(Object param1)
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 10;
           DialogFormat = DialogFormat.OKCancel;
           AddParameter(param1);
       }
   }
   /// <summary>
   /// Question with YesAllNo that carries one object parameter; code 11.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_OBJECT_OVERRIDE : BaseMessage
   {
       public IDS_QUESTION_OBJECT_OVERRIDE(Object param1)
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 11;
           DialogFormat = DialogFormat.YesAllNo;
           AddParameter(param1);
       }
   }

   /// <summary>
   /// Error that still uses OKCancel, so the caller can tell the two answers apart; carries one
   /// parameter, code 12.
   /// </summary>
   [Serializable()]
   public class IDS_ERROR_CREATE_KEYWORD_XML_FILE : BaseMessage
   {
       public IDS_ERROR_CREATE_KEYWORD_XML_FILE(Object param1)
           : base(Severity.Error)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 12;
           DialogFormat = DialogFormat.OKCancel;
           AddParameter(param1);
       }
   }

   /// <summary>
   /// Error counterpart of code 14: both take one parameter and use DialogFormat.None, differing
   /// only in severity and code; code 13.
   /// </summary>
   [Serializable()]
   public class IDS_ERROR_UPDATE_PROPERTY_FAIL : BaseMessage
   {
       public IDS_ERROR_UPDATE_PROPERTY_FAIL(Object param1)
           : base(Severity.Error)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 13;
           DialogFormat = DialogFormat.None;
           AddParameter(param1);
       }
   }

   /// <summary>
   /// Information counterpart of code 13 with the same shape; code 14.
   /// </summary>
   [Serializable()]
   public class IDS_INFORMATION_UPDATE_PROPERTY_SUCCESS : BaseMessage
   {
       public IDS_INFORMATION_UPDATE_PROPERTY_SUCCESS(Object param1)
           : base(Severity.Information)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 14;
           DialogFormat = DialogFormat.None;
           AddParameter(param1);
       }
   }
   
   /// <summary>
   /// Warning with OKCancel and no parameter; code 15.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_DIRECTORY_RENAME : BaseMessage
   {
       public IDS_WARNING_DIRECTORY_RENAME()
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 15;
           DialogFormat = DialogFormat.OKCancel;
       }
   }
   /// <summary>
   /// Error with only an OK button and one object parameter; code 16.
   /// </summary>
   [Serializable()]
   public class IDS_ERROR_IMPORTING_OBJECT_FAIL : BaseMessage
   {
       public IDS_ERROR_IMPORTING_OBJECT_FAIL(Object param1)
           : base(Severity.Error)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 16;
           DialogFormat = DialogFormat.OK;
           AddParameter(param1);
       }
   }

   /// <summary>
   /// Error with no parameter and DialogFormat.None; code 17.
   /// </summary>
   [Serializable()]
   public class IDS_ERROR_CANCEL_RENAME : BaseMessage
    {
        public IDS_ERROR_CANCEL_RENAME()
            : base(Severity.Error)
        {
            ModuleName = "MotionDeskLibraryManager";
            MainModuleNumber = 31;
            SubModuleNumber = 4;
            MessageCode = 17;
            DialogFormat = DialogFormat.None;
        }
    }

   /// <summary>
   /// Question with YesAllNo naming one object through its parameter, the same shape as code 5;
   /// code 18.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_DELETE_REFERENCEDOBJECT : BaseMessage
   {
       public IDS_QUESTION_DELETE_REFERENCEDOBJECT(Object param1)
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 18;
           DialogFormat = DialogFormat.YesAllNo;
           AddParameter(param1);
       }
   }
   
   /// <summary>
   /// Error with OKCancel and no parameter; code 19.
   /// </summary>
   [Serializable()]
   public class IDS_ERROR_EXPORT_MTX : BaseMessage
   {
       public IDS_ERROR_EXPORT_MTX()
           : base(Severity.Error)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 19;
           DialogFormat = DialogFormat.OKCancel;
       }
   }

   /// <summary>
   /// Warning with OKCancel and no parameter; code 20.
   /// </summary>
   [Serializable()]
   public class IDS_WARNING_CUSTOMER_ROOT_DIRECTORY_MISSING : BaseMessage
   {
       public IDS_WARNING_CUSTOMER_ROOT_DIRECTORY_MISSING()
           : base(Severity.Warning)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 20;
           DialogFormat = DialogFormat.OKCancel;
       }
   }

   /// <summary>
   /// Question with YesAllNo and no parameter; code 21.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_DELETE_FOLDER : BaseMessage
   {
       public IDS_QUESTION_DELETE_FOLDER()
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 21;
           DialogFormat = DialogFormat.YesAllNo;
       }
   }

   /// <summary>
   /// Question with YesAllNo and no parameter; code 22.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_DELETE_SELECTED_OBJECTS : BaseMessage
   {
       public IDS_QUESTION_DELETE_SELECTED_OBJECTS()
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 22;
           DialogFormat = DialogFormat.YesAllNo;
       }
   }

   /// <summary>
   /// Question with YesAllNo and no parameter; code 23.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_DELETE_REFERECE_FRM_GROUP : BaseMessage
   {
       public IDS_QUESTION_DELETE_REFERECE_FRM_GROUP()
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 23;
           DialogFormat = DialogFormat.YesAllNo;
       }
   }

   /// <summary>
   /// Question with YesAllNo and no parameter; code 24.
   /// </summary>
   [Serializable()]
   public class IDS_QUESTION_RENAME_REFERECE_UPDATE_TO_GROUP : BaseMessage
   {
       public IDS_QUESTION_RENAME_REFERECE_UPDATE_TO_GROUP()
           : base(Severity.Question)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 24;
           DialogFormat = DialogFormat.YesAllNo;
       }
   }

   /// <summary>
   /// Error with one object parameter and DialogFormat.None; code 25, the last in the sequence.
   /// </summary>
   [Serializable()]
   public class IDS_ERROR_SPECIAL_CHARACTER_PATH : BaseMessage
   {
       public IDS_ERROR_SPECIAL_CHARACTER_PATH(Object param1)
           : base(Severity.Error)
       {
           ModuleName = "MotionDeskLibraryManager";
           MainModuleNumber = 31;
           SubModuleNumber = 4;
           MessageCode = 25;
           DialogFormat = DialogFormat.None;
           AddParameter(param1);
       }
   }
}

using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
	/// <summary>This message originates from the property IDS_ERROR_FOLDER_ACCESS_DENIED.<br />Description: Access denied.</summary>
	public class IDS_ERROR_FOLDER_ACCESS_DENIED : BaseMessage
	{
		/// <summary>Default Constructor.</summary>
		public IDS_ERROR_FOLDER_ACCESS_DENIED() : base(Severity.Error)
		{
			// ModuleName, MainModuleNumber 31, SubModuleNumber 4 and MessageCode together identify
			// this message; the three classes differ only in MessageCode (26, 27, 28), so a new
			// message needs an unused code.
			ModuleName = "MotionDeskLibraryManager";
			MainModuleNumber = 31;
			SubModuleNumber = 4;
			MessageCode = 26;
			DialogFormat = DialogFormat.Error;
		}
	}

	/// <summary>This message originates from the property IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG.<br />Description: The directory path is too long. (Path length mustn't be greater than 256).<br />Recommended action: Change the location of your library.</summary>
	public class IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG : BaseMessage
	{
		/// <summary>Default Constructor.</summary>
		public IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG() : base(Severity.Error)
		{
			// Same module numbers as the access-denied message; only MessageCode 27 distinguishes
			// it.
			ModuleName = "MotionDeskLibraryManager";
			MainModuleNumber = 31;
			SubModuleNumber = 4;
			MessageCode = 27;
			DialogFormat = DialogFormat.Error;
		}
	}

	/// <summary>This message originates from the property IDS_QUESTION_OVERWRITE_READONLY_FILE.<br />Description: Read-only file '%1' exist.<br />Would you like to overwrite the read-only file?</summary>
	public class IDS_QUESTION_OVERWRITE_READONLY_FILE : BaseMessage
	{
		/// <param name="param1">File Path<br /></param>
		public IDS_QUESTION_OVERWRITE_READONLY_FILE(object param1) : base(Severity.Question)
		{
			ModuleName = "MotionDeskLibraryManager";
			MainModuleNumber = 31;
			SubModuleNumber = 4;
			MessageCode = 28;
			// A question, not an error: the user answers it with Yes, No or Cancel.
			DialogFormat = DialogFormat.YesNoCancel;
			// param1 fills the '%1' placeholder with the file path.
			AddParameter(param1);
		}
	}
}

using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
	/// <summary>This message originates from the property IDS_ERROR_FOLDER_ACCESS_DENIED.<br />Description: Access denied.</summary>
	public class IDS_ERROR_FOLDER_ACCESS_DENIED : BaseMessage
	{
		/// <summary>Default Constructor.</summary>
		public IDS_ERROR_FOLDER_ACCESS_DENIED() : base((Severity)3)
		{
			// ModuleName, MainModuleNumber 31, SubModuleNumber 4 and MessageCode together identify
			// this message; the three classes differ only in MessageCode (26, 27, 28), so a new
			// message needs an unused code.
			base.ModuleName = "MotionDeskLibraryManager";
			base.MainModuleNumber = 31;
			base.SubModuleNumber = 4;
			base.MessageCode = 26;
			base.DialogFormat = (DialogFormat)8;
		}
	}

	/// <summary>This message originates from the property IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG.<br />Description: The directory path is too long. (Path length mustn't be greater than 256).<br />Recommended action: Change the location of your library.</summary>
	public class IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG : BaseMessage
	{
		/// <summary>Default Constructor.</summary>
		public IDS_ERROR_DIRECTORY_PATH_LENGTH_TOO_LONG() : base((Severity)3)
		{
			// Same module numbers as the access-denied message; only MessageCode 27 distinguishes
			// it.
			base.ModuleName = "MotionDeskLibraryManager";
			base.MainModuleNumber = 31;
			base.SubModuleNumber = 4;
			base.MessageCode = 27;
			base.DialogFormat = (DialogFormat)8;
		}
	}

	/// <summary>This message originates from the property IDS_QUESTION_OVERWRITE_READONLY_FILE.<br />Description: Read-only file '%1' exist.<br />Would you like to overwrite the read-only file?</summary>
	public class IDS_QUESTION_OVERWRITE_READONLY_FILE : BaseMessage
	{
		/// <param name="param1">File Path<br /></param>
		public IDS_QUESTION_OVERWRITE_READONLY_FILE(object param1) : base((Severity)6)
		{
			base.ModuleName = "MotionDeskLibraryManager";
			base.MainModuleNumber = 31;
			base.SubModuleNumber = 4;
			base.MessageCode = 28;
			// Uses DialogFormat 5 and Severity 6 instead of 8 and 3, since this message asks a
			// question rather than reporting an error.
			base.DialogFormat = (DialogFormat)5;
			// param1 fills the '%1' placeholder with the file path.
			base.AddParameter(param1);
		}
	}
}

namespace torneTec.MotionDesk.Interfaces
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// This interface is used by LibraryMangerUI
    /// </summary>
    public interface ILibraryManager
    {
        /// <summary>
        /// Disable all buttons in the form based
        /// </summary>
        /// <param name="form">Form which contains buttons to be disabled</param>
        void DisableAllButtons(Form form);

        /// <summary>
        /// Disable button in the form based
        /// </summary>
        /// <param name="btnSource">Button to be disabled</param> 
        void DisableButton(Button btnSource);

        /// <summary>
        /// Enable all buttons in the form based
        /// </summary>
        /// <param name="form">Form which contains buttons to be enabled</param>
        void EnableAllButtons(Form form);

        /// <summary>
        /// Enable button in the form based
        /// </summary>
        /// <param name="btnSource">Button to be enabled</param>        
        void EnableButton(Button btnSource);

        /// <summary>
        /// Checks whether the file exits in the mentioned path
        /// </summary>
        /// <param name="filePath">the file path to check</param>
        /// <returns>true,exist</returns>  
        bool IsColladaExists(string filePath);
       
        /// <summary>
        /// Verify the format of the file
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <returns> true, if format of the file is with .DAE or .KG</returns>
        bool VerifyFileFormat(string fileName);

        /// <summary>
        /// Get the files from the specified folder.
        /// </summary>
        /// <param name="sourcePath">location for source folder</param>
        /// <returns>file path list</returns>
        List<string> ListFilesFromFolder(string sourcePath);
    }   
}

using Dratefen.QUATEZO.Modules.Login.Enum;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    /// <summary>
    /// LoginValidation
    /// </summary>
    public class LoginValidation:ILoginValidation
    {
        /// <summary>
        /// Starts as None until CustomError or Information is set. Neither setter ever puts it back
        /// to None.
        /// </summary>
        private LoginErrorType errorcode;
        private string filename;        
        private string customerror;
        private string information;

        /// <summary>
        /// Gets the ErrorCode
        /// </summary>        
        public LoginErrorType Errorcode
        {
            get { return errorcode; }
        }

        /// <summary>
        /// Gets or Sets the FileName
        /// </summary>
        public string FileName
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }
       
        /// <summary>
        /// To String for Login Error and file name
        /// </summary>
        public override string ToString()
        {
            // While the error code is None, this gives the file name. Once a message setter has
            // run, it gives the enum name instead, not the message text.
            string value = filename;
            if (errorcode != LoginErrorType.None)
                value = errorcode.ToString();

            return value;
        }

        /// <summary>
        /// Gets or Sets the CustomError message 
        /// </summary>
        public string CustomError
        {
            get
            {
                return customerror;
            }

            set
            {
                customerror = value;
                // Any assignment marks this as Custom, even one setting null. A later Information
                // set replaces the code.
                errorcode = LoginErrorType.Custom;
            }
        }

        /// <summary>
        /// Gets or Sets the Information message 
        /// </summary>
        public string Information
        {
            get
            {
                return information;
            }

            set
            {
                information = value;
                // The last of CustomError or Information to be set decides the error code.
                errorcode = LoginErrorType.Information;
            }
        }
    }
}

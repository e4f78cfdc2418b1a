/*
 * Reads the text file named by the request parameter and completes the request with its contents,
 * or with an empty string when no name is given.
 */
using System.ComponentModel.Composition;
using System.IO;
using Tellevex.Kali.Common.Abstractions;
using System.Text;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    /// <summary>
    /// MEF creates a new instance for each import.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ReadFileService : IService<string, string>
    {
        public void Execute(Request<string, string> request)
        {
            string filename = request.RequestParams;

            if (!string.IsNullOrEmpty(filename))
            {

                // The using block closes the file after reading.
                using (StreamReader reader = new StreamReader(filename, Encoding.Default))
                {
                    if (reader != null)
                    {
                        request.InvokeComplete(reader.ReadToEnd());

                    }
                    else
                    {
                        request.InvokeComplete(string.Empty);
                    }
                }
            }
            else
            {
                // A null or empty filename never opens a file.
                request.InvokeComplete(string.Empty);
            }
        }
    }
}

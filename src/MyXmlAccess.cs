/*
 * Replaces every occurrence of a text in a file by reading the whole file and writing it back.
 */
using System.IO;

namespace FTP_doc
{
    public static class MyXmlAccess
    {
        /// <summary>
        /// Замена текста в файле
        /// </summary>
        public static void DocRepl(string oldText, string newText, string path)
        {
            File.WriteAllText(path, File.ReadAllText(path).Replace(oldText, newText));
        }
    }
}

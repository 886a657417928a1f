/*
 * Gathers static helpers: FTP upload and download built on one request factory that reads server
 * and credentials from Settings.Default, conversions between strings, streams and Base64, XML
 * saving, reading an optional parameter template, and Russian noun forms after a number. The FTP
 * methods catch every exception, log a warning and return false instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using FTP_doc.Properties;

namespace FTP_doc
{
    public static class MyStatic
    {
        /// <summary>
        /// Шаблон параметров для подписи, если он есть в поставке
        /// </summary>
        private const string FileParamPath = "шаблон/params.xml";

        /// <summary>
        /// Загрузка файла на FTP-сервер, папка файла создаётся при необходимости
        /// </summary>
        public static bool UploadToFtp(string localPath, string remotePath)
        {
            try
            {
                // For "/100003/finaly.xml" the folder is "/100003". A path with no '/' makes
                // Substring throw, and the outer catch turns that into false.
                var folder = remotePath.Substring(0, remotePath.LastIndexOf('/'));
                if (folder != "")
                {
                    try
                    {
                        // Any WebException from MakeDirectory, such as for a folder that already
                        // exists, is ignored and the upload goes on.
                        FtpRequest(folder, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
                    }
                    catch (WebException)
                    {
                        // папка уже существует
                    }
                }

                var request = FtpRequest(remotePath, WebRequestMethods.Ftp.UploadFile);
                // The whole local file is read into memory and written to the request stream
                // before the response confirms the upload.
                var data = File.ReadAllBytes(localPath);
                using (var stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
                request.GetResponse().Close();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Ошибка загрузки файла " + remotePath + " на FTP-сервер: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Скачивание файла с FTP-сервера
        /// </summary>
        public static bool DownloadFromFtp(string localPath, string remotePath)
        {
            try
            {
                using (var response = FtpRequest(remotePath, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (var stream = response.GetResponseStream())
                using (var file = File.Create(localPath))
                    stream.CopyTo(file);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Ошибка скачивания файла " + remotePath + " с FTP-сервера: " + ex.Message);
                return false;
            }
        }

        private static FtpWebRequest FtpRequest(string remotePath, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create("ftp://" + Settings.Default.ServerFTP + remotePath);
            request.Method = method;
            request.Credentials = new NetworkCredential(Settings.Default.FtpLogin, Settings.Default.FtpPassword);
            return request;
        }

        public static Stream GenerateStreamFromString(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Содержимое потока (подписи) в Base64
        /// </summary>
        public static string GenerateStringFromStream(Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                // Copies from the stream's current position to its end.
                stream.CopyTo(ms);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string GetSignaturesFromStream(Stream stream)
        {
            return GenerateStringFromStream(stream);
        }

        public static void SaveFileXml(XmlDocument doc, string path)
        {
            doc.Save(path);
        }

        public static string GetFileParam()
        {
            // The path is relative, so it resolves against the current working directory. A
            // missing template yields an empty string.
            return File.Exists(FileParamPath) ? File.ReadAllText(FileParamPath) : "";
        }

        /// <summary>
        /// Склонение слова после числа: 1 день, 2 дня, 5 дней
        /// </summary>
        public static string GetDeclension(int number, string one, string few, string many)
        {
            // Only the last two digits matter and the sign is dropped. 21 stays 21 with last digit
            // 1, giving one; 112 becomes 12, within 11 to 19, giving many; -3 becomes 3, giving
            // few.
            number = Math.Abs(number) % 100;
            if (number >= 11 && number <= 19)
                return many;
            switch (number % 10)
            {
                case 1:
                    return one;
                case 2:
                case 3:
                case 4:
                    return few;
                default:
                    return many;
            }
        }
    }
}

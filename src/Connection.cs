/*
 * Keeps the MySQL connection string and the logged-in operator's details in static fields that are
 * shared across the whole process. CreateConnection has to run first, because CheckConnection and
 * AddLogs each open a fresh MySqlConnection from Conn. Both of those methods catch every
 * exception, write a warning to the application logger and do not rethrow. AddLogs reads
 * OperatorId at the moment it is called, so every journal row carries whichever operator is
 * current. GetMd5 uses none of this shared state.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using FTP_doc.Properties;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    /// <summary>
    /// Подключение к базе данных и данные вошедшего оператора
    /// </summary>
    public static class Connection
    {
        /// <summary>
        /// Строка подключения к MySQL, её строит CreateConnection
        /// </summary>
        public static string Conn;

        /// <summary>
        /// Of these operator fields, this class only reads OperatorId, which AddLogs stores as the
        /// operator_id of each journal row.
        /// </summary>
        public static string OperatorId;
        public static string OperatorLogin;
        public static string OperatorName;
        public static string OperatorTel;

        /// <summary>
        /// ID учреждений оператора через запятую, "0" - без ограничения
        /// </summary>
        public static string RuleOfficeId;

        /// <summary>
        /// Строка подключения из настроек подключения к базе данных
        /// </summary>
        public static void CreateConnection()
        {
            Conn = new MySqlConnectionStringBuilder
            {
                Server = Settings.Default.DbServer,
                Port = Settings.Default.DbPort,
                Database = Settings.Default.DbName,
                UserID = Settings.Default.DbUser,
                Password = Settings.Default.DbPassword
            }.ConnectionString;
        }

        /// <summary>
        /// Проверка подключения к базе данных
        /// </summary>
        public static bool CheckConnection()
        {
            try
            {
                // The using block disposes the connection on both paths, including after return
                // true, so no connection stays open.
                using (var conn = new MySqlConnection(Conn))
                {
                    conn.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Ошибка подключения к базе данных: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// MD5 текста в шестнадцатеричном виде
        /// </summary>
        public static string GetMd5(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                // The text becomes UTF-8 bytes and each hash byte becomes two lowercase hex
                // digits. The 16-byte digest therefore gives a 32-character string, and a byte
                // 0x0A is appended as "0a".
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Запись действия в журнал базы данных
        /// </summary>
        public static void AddLogs(string documentId, string message)
        {
            try
            {
                using (var conn = new MySqlConnection(Conn))
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "INSERT INTO logs (document_id, operator_id, date, message) VALUES (@document_id, @operator_id, @date, @message)";
                    cmd.Parameters.AddWithValue("@document_id", documentId);
                    cmd.Parameters.AddWithValue("@operator_id", OperatorId);
                    // The timestamp comes from this machine's local clock, not from the database
                    // server.
                    cmd.Parameters.AddWithValue("@date", DateTime.Now);
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so the caller never learns that the row was not
                // written. The documentId prefix shows which document lost its entry.
                Logger.Log.Warn("[" + documentId + "] Ошибка записи в журнал базы данных: " + ex.Message);
            }
        }
    }
}

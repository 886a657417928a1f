/*
 * Sets up log4net once, writing lines like "date [INFO] message" to log.txt in the program's base
 * directory; other code logs through the shared Log field.
 */
using System;
using System.IO;
using System.Text;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace FTP_doc
{
    /// <summary>
    /// Журнал программы в файле log.txt рядом с программой
    /// </summary>
    public static class Logger
    {
        public static readonly ILog Log = LogManager.GetLogger(typeof(Logger));

        public static void InitLogger()
        {
            // A repository that is already configured is left as is, so repeated calls add no
            // second appender.
            if (LogManager.GetRepository().Configured)
                return;
            var layout = new PatternLayout("%date [%level] %message%newline");
            layout.ActivateOptions();
            var appender = new FileAppender
            {
                File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"),
                Encoding = Encoding.UTF8,
                Layout = layout
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
        }
    }
}

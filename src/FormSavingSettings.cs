/*
 * Keeps each form's bounds and window state across runs in one settings string, with one line per
 * form name. SavingOn hooks Restore to Load and Save to FormClosing, and both use the same
 * semicolon layout.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FTP_doc.Properties;

namespace FTP_doc
{
    /// <summary>
    /// Сохранение размера, положения и состояния окна между запусками
    /// </summary>
    public static class FormSavingSettings
    {
        public static void SavingOn(Form form)
        {
            form.Load += (s, e) => Restore(form);
            form.FormClosing += (s, e) => Save(form);
        }

        // Settings.WindowPlacement: по строке на окно "имя;x;y;ширина;высота;состояние"
        private static void Restore(Form form)
        {
            foreach (var line in Settings.Default.WindowPlacement.Split('\n'))
            {
                var p = line.Split(';');
                // Lines without exactly six fields, or written for another form, are skipped; if
                // several lines match, the last one wins.
                if (p.Length != 6 || p[0] != form.Name)
                    continue;
                // Manual start position keeps the restored Bounds from being replaced by the
                // default placement.
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(int.Parse(p[1]), int.Parse(p[2]), int.Parse(p[3]), int.Parse(p[4]));
                form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), p[5]);
            }
        }

        private static void Save(Form form)
        {
            // A maximized or minimized window stores RestoreBounds, its normal size, and a
            // minimized state is saved as Normal.
            var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            var state = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
            // Removes empty lines and this form's previous entry, so the new line replaces it.
            var lines = Settings.Default.WindowPlacement.Split('\n').Where(l => l != "" && !l.StartsWith(form.Name + ";"));
            var line = string.Join(";", form.Name, bounds.X, bounds.Y, bounds.Width, bounds.Height, state);
            Settings.Default.WindowPlacement = string.Join("\n", lines.Concat(new[] { line }));
            Settings.Default.Save();
        }
    }
}

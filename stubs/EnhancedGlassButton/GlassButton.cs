// Stand-in for the EnhancedGlassButton control library, which no package registry serves:
// a plain Button with the GlowColor property that the forms' designer code sets.
using System.Drawing;
using System.Windows.Forms;

namespace EnhancedGlassButton
{
    public class GlassButton : Button
    {
        public Color GlowColor { get; set; }
    }
}

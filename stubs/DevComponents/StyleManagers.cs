// Stand-in for the DotNetBar style managers: components that accept the designer's settings and do nothing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// Setting this only stores it, unlike DotNetBar, where the manager style restyles the
        /// DotNetBar controls in the application.
        /// </summary>
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public class StyleManagerAmbient : Component
    {
        public StyleManagerAmbient(IContainer container)
        {
            container?.Add(this);
        }

        public void SetEnableAmbientSettings(Control control, eAmbientSettings settings)
        {
        }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        private readonly Color _canvasColor;
        private readonly Color _baseColor;

        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            _canvasColor = canvasColor;
            _baseColor = baseColor;
        }
    }
}

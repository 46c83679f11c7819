// Stand-in for ColorCanvas of the Xceed WPF toolkit (NuGet package Extended.Wpf.Toolkit), which
// the NuGet copy here does not serve. Four sliders, 0 to 255, choose alpha, red, green and blue;
// the panel's background shows the chosen colour.
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    public class ColorCanvas : StackPanel
    {
        private readonly Slider[] sliders = new Slider[4];

        public ColorCanvas()
        {
            for (int n = 0; n < sliders.Length; n++)
            {
                Children.Add(new TextBlock { Text = "ARGB".Substring(n, 1) });
                sliders[n] = new Slider { Maximum = 255, Value = n == 0 ? 255 : 0, TickFrequency = 1, IsSnapToTickEnabled = true };
                sliders[n].ValueChanged += (sender, e) =>
                {
                    SelectedColor = Color.FromArgb(A, R, G, B);
                    Background = new SolidColorBrush(SelectedColor.Value);
                };
                Children.Add(sliders[n]);
            }
        }

        /// <summary>
        /// Null until the user moves a slider, then the chosen colour.
        /// </summary>
        public Color? SelectedColor { get; private set; }

        public byte A
        {
            get { return (byte)sliders[0].Value; }
        }

        public byte R
        {
            get { return (byte)sliders[1].Value; }
        }

        public byte G
        {
            get { return (byte)sliders[2].Value; }
        }

        public byte B
        {
            get { return (byte)sliders[3].Value; }
        }
    }
}

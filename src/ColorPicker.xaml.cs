/*
 * Defines a window whose only code loads the layout declared in its XAML.
 */
using System.Windows;

namespace 会议倒计时器_cj
{
    /// <summary>
    /// ColorPicker.xaml 的交互逻辑
    /// </summary>
    public partial class ColorPicker : Window
    {
        public ColorPicker()
        {
            InitializeComponent();
        }
    }
}

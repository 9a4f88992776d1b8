// One legal document, fetched from the site while the window is already open.
using System.Windows;

namespace CalreLio.Updater
{
    public partial class LegalWindow : Window
    {
        /// <summary>
        /// Kept so that SetError can look up its message after construction.
        /// </summary>
        readonly Strings _s;

        public LegalWindow(Strings s, string title)
        {
            _s = s;
            InitializeComponent();
            FlowDirection = s.Rtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            // The window first shows the loading text, which SetContent or SetError replaces
            // later.
            SetContent(title, s["doc_loading"]);
            GotIt.Content = s["got_it"];
            // Resolved from the window's or the application's resources, and throws if the style
            // is not found.
            GotIt.Style = (Style)FindResource("PrimaryButton");
            GotIt.Click += (_, __) => Close();
        }

        public void SetContent(string title, string body)
        {
            Title = title;
            DocTitle.Text = title;
            Body.Text = body;
        }

        /// <summary>
        /// Only the body changes, and the title already set stays.
        /// </summary>
        public void SetError()
        {
            Body.Text = _s["doc_error"];
        }
    }
}

// Stand-in for the FCKeditor rich-text editor control (FredCK.FCKeditorV2), which no package registry serves.
// It is no editor: it renders a plain textarea, and the text posted back is its Value.
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : TextBox
    {
        public FCKeditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}

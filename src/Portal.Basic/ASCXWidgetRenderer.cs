/*
 * Defines a success-plus-content render result and a Page that lets controls render outside a
 * server form.
 */
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;

namespace Portal.Basic
{
    public class ASCXWidgetRendererResult
    {
        private bool _success;

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        private string _content;

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
       
    }

	public class PageContainer : Page
	{
		/// <summary>
		/// The empty body skips the check that would throw when a control needing a form is
		/// rendered outside one.
		/// </summary>
		public override void VerifyRenderingInServerForm(Control control)
		{
			// do nothing, here just to not get an error
		}
	}



}

/*
 * Renders a user control to an HTML string outside a normal page request. LoadViewControl creates
 * a fresh PageContainer and loads the control into it, and RenderView must come after it, since it
 * executes that same page.
 */
using System;
using System.Web.UI;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace Portal.Basic
{
	public class ViewManager<T> where T : UserControl
	{
		private PageContainer m_pageHolder;
		public T LoadViewControl(string path)
		{
			m_pageHolder = new PageContainer();
			return (T)m_pageHolder.LoadControl(path);
		}

		public string RenderView(T control)
		{
			using (StringWriter output = new StringWriter())
			{
				m_pageHolder.Controls.Add(control);
				try
				{
					HttpContext.Current.Server.Execute(m_pageHolder, output, false);
					return output.ToString();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

	}
}

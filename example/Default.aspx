<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Portal.Basic" %>
<%@ Import Namespace="Portal.Basic.ConfigAdapter" %>
<script runat="server">
    // Plays the portal: registers the widget named in the query string, reads its config back,
    // and renders it with the other query parameters as the user's saved settings.
    void Page_Load(object sender, EventArgs e)
    {
        var query = Request.QueryString;
        try
        {
            string xml = new AscxWidgetAdapter(query["path"], query["assembly"], query["fullName"]).WidgetConfigAdapter();
            Response.Write(xml);

            var config = new AscxWidgetAdapter(xml);
            var views = new ViewManager<BaseWidget>();
            var widget = views.LoadViewControl(config._Path);
            var settings = new List<UserWidgetSetting>();
            foreach (string key in query)
            {
                if (key != "path" && key != "assembly" && key != "fullName")
                    settings.Add(new UserWidgetSetting { Key = key, Value = query[key] });
            }
            widget.SettingValues = settings;
            Response.Write(views.RenderView(widget));
        }
        catch (Exception ex)
        {
            Response.Write(ex.GetBaseException().Message);
        }
    }
</script>

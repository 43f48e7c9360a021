/*
 * Contract for validating a widget into configuration XML and naming its WidgetType.
 */
namespace Portal.Basic.ConfigAdapter
{
    public interface IWidgetAdapter
    {
        string WidgetConfigAdapter();

        WidgetType GetWidgetType();
    }
}

/*
 * Declares the enumerations widgets share for state, type and refresh mode. It also declares
 * WidgetDisplayConfig, a value type of switches plus a default height that control which frame
 * features a user's widget offers.
 */
namespace Portal.Basic
{
    public enum WidgetState
    {
        Close, Expand, Collaspe
    }

    /// <summary>
    /// 微件类型
    /// </summary>
    public enum WidgetType
    {
        /// <summary>
        /// AscxWidgetAdapter.GetWidgetType reports ascx; the other members name further widget
        /// kinds.
        /// </summary>
        ascx, script, xslt, html
    }

    /// <summary>
    /// 用户微件显示配置
    /// </summary>
    public struct WidgetDisplayConfig
    {
        /// <summary>
        /// A default-constructed value has every switch false and DefaultHeight 0, unlike Default
        /// below.
        /// </summary>
        private bool _collaspeEnable;

        public bool CollaspeEnable
        {
            get { return _collaspeEnable; }
            set { _collaspeEnable = value; }
        }
        private bool _restoreEnable;

        public bool RestoreEnable
        {
            get { return _restoreEnable; }
            set { _restoreEnable = value; }
        }
        private bool _settingEnable;

        public bool SettingEnable
        {
            get { return _settingEnable; }
            set { _settingEnable = value; }
        }
        private bool _resizableEnable;

        public bool ResizableEnable
        {
            get { return _resizableEnable; }
            set { _resizableEnable = value; }
        }
        private bool _maxEnable;

        public bool MaxEnable
        {
            get { return _maxEnable; }
            set { _maxEnable = value; }
        }
        private bool _refreshEnable;

        public bool RefreshEnable
        {
            get { return _refreshEnable; }
            set { _refreshEnable = value; }
        }
        private int _defaultHeight;

        public int DefaultHeight
        {
            get { return _defaultHeight; }
            set { _defaultHeight = value; }
        }

        private bool _editWidgetNameEnable;

        public bool EditWidgetNameEnable
        {
            get { return _editWidgetNameEnable; }
            set { _editWidgetNameEnable = value; }
        }

        /// <summary>
        /// 默认的微件显示配置
        /// </summary>
        public static WidgetDisplayConfig Default
        {
            // Builds a new value on each read with every switch true and DefaultHeight 200, so
            // changing a copy never alters what later reads return.
            get
            {
                return
                   new WidgetDisplayConfig
                   {
                       CollaspeEnable = true,
                       ResizableEnable = true,
                       RestoreEnable = true,
                       SettingEnable = true,
                       DefaultHeight = 200,
                       MaxEnable = true,
                       RefreshEnable = true,
                       EditWidgetNameEnable = true
                   };
            }
        }

    }

    /// <summary>
    /// 微件刷新结果的类型
    /// </summary>
    public enum RefreshResult
    {
        /// <summary>
        /// 返回JS代码刷新
        /// </summary>
        Script,
        /// <summary>
        /// 返回新的内容代码
        /// </summary>
        Html,
        /// <summary>
        /// 返Json数据,由客户端进行UI模板绑定
        /// </summary>
        Json
    }
}

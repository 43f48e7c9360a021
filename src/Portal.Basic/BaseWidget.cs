/*
 * Gives ASCX widgets a default IWidget implementation on top of UserControl, holding the host,
 * settings, configuration and identifiers that callers assign. It also has a helper that copies
 * saved settings into the widget's own input controls. Most members are plain stored properties;
 * ExtendValues starts as an empty dictionary while the others stay null until set.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;

namespace Portal.Basic
{
    /// <summary>
    /// IWidget实现类,Ascx控件均应该继承自该类.
    /// </summary>
    public class BaseWidget : UserControl, IWidget
    {
        private IWidgetContainer _widgetContainer;
        private IList<UserWidgetSetting> _settingValues;
        private RefreshResult _refreshResult;
        private Dictionary<string, string> _extendValue = new Dictionary<string, string>();
        private Dictionary<string, string> _config;
        private string _widgetId;

        /// <summary>
        /// Meant to be wired to a page or control event. It does nothing unless a control with ID
        /// SettingContainer is found, and from then on it needs SettingValues to be set. Each
        /// setting is matched by key to a control ID: a key without '$' fills one control, and a
        /// key with '$' selects one item of a CheckBoxList.
        /// </summary>
        protected void BindSettingValues(object sender, EventArgs e)
        {
            var container = this.FindControl("SettingContainer");
            if (container != null)
            {
                foreach (var setting in SettingValues)
                {
                    if (setting.Key.IndexOf('$') < 0)
                    {
                        var c = this.FindControl(setting.Key);
                        if (c != null)
                        {
                            // RadioButton is tested before CheckBox because RadioButton derives
                            // from CheckBox. A found RadioButton is checked whatever the value,
                            // and a CheckBox is checked only for "on" in any letter case.
                            if (c is TextBox)
                                (c as TextBox).Text = setting.Value;
                            else if (c is RadioButton)
                                (c as RadioButton).Checked = true;
                            else if (c is CheckBox)
                            {
                                (c as CheckBox).Checked = setting.Value.ToLower() == "on";
                            }
                            else if (c is RadioButtonList)
                            {
                                (c as RadioButtonList).SelectedValue = setting.Value;
                            }
                            else if (c is DropDownList)
                            {
                                (c as DropDownList).SelectedValue = setting.Value;
                            }
                            else if (c is ListBox)
                            {
                                var lb = c as ListBox;
                                foreach (ListItem li in lb.Items)
                                {
                                    // The value is a comma-separated list: "a,c" selects the items
                                    // with values a and c and leaves the other items as they were.
                                    if (Array.IndexOf(setting.Value.Split(','), li.Value) >= 0)
                                    {
                                        li.Selected = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only the text before the first '$' names the control, so settings Tags$1
                        // = news and Tags$2 = sports each select one matching item in the Tags
                        // list.
                        var key = setting.Key.Split('$')[0];
                        var c = this.FindControl(key);
                        if (c != null)
                        {
                            if (c is CheckBoxList)
                            {
                                var cbl = c as CheckBoxList;
                                foreach (ListItem li in cbl.Items)
                                {
                                    if (li.Value == setting.Value)
                                    {
                                        li.Selected = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        #region IWidget 成员

        public IWidgetContainer Host
        {
            get { return _widgetContainer; }
            set { _widgetContainer = value; }
        }

        public IList<UserWidgetSetting> SettingValues
        {
            get { return _settingValues; }
            set { _settingValues = value; }
        }

        public string ClientRefreshFunc
        {
            // Always null for widgets built on this class.
            get { return null; }
        }

        public Dictionary<string, string> ExtendValues
        {
            get
            {
                return _extendValue;
            }
            set
            {
                _extendValue = value;
            }
        }

        public RefreshResult RefreshResult
        {
            get { return _refreshResult; }
            set { _refreshResult = value; }
        }

        public Dictionary<string, string> Config
        {
            get { return _config; }
            set { _config = value; }
        }

        public string WidgetId
        {
            get { return _widgetId; }
            set { _widgetId = value; }
        }

        private string _userWidgetId;

        public string UserWidgetId
        {
            get { return _userWidgetId; }
            set { _userWidgetId = value; }
        }

        private string _defaultSetting;
        public string DefaultSetting
        {
            get
            {
                return _defaultSetting;
            }
            set
            {
                _defaultSetting = value;
            }
        }

        #endregion
    }
}

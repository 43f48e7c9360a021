/*
 * Tests the Portal.Basic library directly, without a web host. It covers reading a stored widget
 * config, filling a settings form from saved key/value pairs, the result-message extensions,
 * string helpers and a serialization round trip. The settings tests build a widget in code with a
 * Panel of named controls, feed it alternating keys and values through a test subclass, and then
 * read the controls back by ID. Whether that Panel is named SettingContainer decides whether
 * anything gets bound.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Portal.Basic.ConfigAdapter;
using Xunit;

namespace Portal.Basic.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ReadsAStoredWidgetConfigBack()
        {
            // The config keeps each field as a Value attribute on its own element, and the adapter
            // exposes them through its underscore-named members.
            var adapter = new AscxWidgetAdapter("<Widget><Path Value='~/Widgets/Note.ascx' /><Assembly Value='Portal.Basic' /><FullName Value='Portal.Basic.BaseWidget' /></Widget>");

            Assert.Equal("~/Widgets/Note.ascx", adapter._Path);
            Assert.Equal("Portal.Basic", adapter._Assembly);
            Assert.Equal("Portal.Basic.BaseWidget", adapter._FullName);
            Assert.Equal(WidgetType.ascx, adapter.GetWidgetType());
        }

        class SettingsWidget : BaseWidget
        {
            /// <summary>
            /// The arguments alternate key, value, key, value, so their count must be even;
            /// keysAndValues[i + 1] is read for every key.
            /// </summary>
            public void Bind(params string[] keysAndValues)
            {
                var settings = new List<UserWidgetSetting>();
                for (int i = 0; i < keysAndValues.Length; i += 2)
                    settings.Add(new UserWidgetSetting { Key = keysAndValues[i], Value = keysAndValues[i + 1] });
                SettingValues = settings;
                // Called like an event handler, with the widget as sender and empty event args.
                BindSettingValues(this, System.EventArgs.Empty);
            }
        }

        static ListControl Items(ListControl list, params string[] values)
        {
            foreach (var value in values)
                list.Items.Add(value);
            return list;
        }

        /// <summary>
        /// Control IDs match the setting keys, and the Panel's ID is the only difference between
        /// the two forms.
        /// </summary>
        static SettingsWidget Form(bool withSettingContainer)
        {
            var widget = new SettingsWidget();
            var form = new Panel { ID = withSettingContainer ? "SettingContainer" : "Form" };
            widget.Controls.Add(form);
            form.Controls.Add(new TextBox { ID = "Title" });
            form.Controls.Add(new CheckBox { ID = "ShowDate" });
            // Starts checked, so a test can tell whether binding touched it.
            form.Controls.Add(new CheckBox { ID = "Compact", Checked = true });
            form.Controls.Add(new RadioButton { ID = "Wide" });
            form.Controls.Add(Items(new RadioButtonList { ID = "Size" }, "S", "M", "L"));
            form.Controls.Add(Items(new DropDownList { ID = "Color" }, "red", "blue"));
            form.Controls.Add(Items(new ListBox { ID = "Tags", SelectionMode = ListSelectionMode.Multiple }, "a", "b", "ab"));
            form.Controls.Add(Items(new CheckBoxList { ID = "Days" }, "Mon", "Tue", "Wed"));
            return widget;
        }

        /// <summary>
        /// The pairs exercise each control kind. "ON" must check ShowDate while "true" must leave
        /// Compact unchecked, and "x" must check the radio button. "a,ab" must select a and ab but
        /// not b. Days$1=Mon with Days$2=Wed must end with Mon and Wed selected, not Tue.
        /// </summary>
        static string[] UserSettings =
        {
            "Title", "Hello", "ShowDate", "ON", "Compact", "true", "Wide", "x", "Size", "M",
            "Color", "blue", "Tags", "a,ab", "Days$1", "Mon", "Days$2", "Wed"
        };

        /// <summary>
        /// Joins the values of the selected items in list order with commas, so a list with nothing
        /// selected gives an empty string.
        /// </summary>
        static string Selected(string id, SettingsWidget widget)
        {
            var selected = new List<string>();
            foreach (ListItem item in ((ListControl)widget.FindControl(id)).Items)
                if (item.Selected)
                    selected.Add(item.Value);
            return string.Join(",", selected);
        }

        [Fact]
        public void BindSettingValuesFillsTheSettingsForm()
        {
            var widget = Form(true);
            widget.Bind(UserSettings);

            Assert.Equal("Hello", ((TextBox)widget.FindControl("Title")).Text);
            Assert.True(((CheckBox)widget.FindControl("ShowDate")).Checked);
            Assert.False(((CheckBox)widget.FindControl("Compact")).Checked);
            Assert.True(((RadioButton)widget.FindControl("Wide")).Checked);
            Assert.Equal("M", Selected("Size", widget));
            Assert.Equal("blue", Selected("Color", widget));
            Assert.Equal("a,ab", Selected("Tags", widget));
            Assert.Equal("Mon,Wed", Selected("Days", widget));
        }

        [Fact]
        public void BindSettingValuesBindsNothingWithoutASettingContainer()
        {
            // Same pairs, but the panel is named Form, so every control keeps its starting state,
            // including Compact, which stays checked.
            var widget = Form(false);
            widget.Bind(UserSettings);

            Assert.Equal("", ((TextBox)widget.FindControl("Title")).Text);
            Assert.True(((CheckBox)widget.FindControl("Compact")).Checked);
            Assert.Equal("", Selected("Color", widget));
            Assert.Equal("", Selected("Days", widget));
        }

        [Fact]
        public void ResultMessagesAnswerTheCaller()
        {
            // With a string receiver, the string becomes Message and ResultObject is the bool
            // result. With a non-string receiver such as 42, the value becomes ResultObject and
            // Message is a fixed success text.
            var ok = "已保存".ToTrueResultMessage();
            Assert.Equal(new object[] { true, 1, "Success", "已保存", true },
                new object[] { ok.BoolResult, ok.NumberResult, ok.StringResult, ok.Message, ok.ResultObject });

            var failed = "保存失败".ToFalseResultMessage();
            Assert.Equal(new object[] { false, 0, "Failure", "保存失败", false },
                new object[] { failed.BoolResult, failed.NumberResult, failed.StringResult, failed.Message, failed.ResultObject });

            var typed = 42.ToTrueResultMessage();
            Assert.Equal(new object[] { true, 1, "Success", "操作成功,请继续", 42 },
                new object[] { typed.BoolResult, typed.NumberResult, typed.StringResult, typed.Message, typed.ResultObject });
        }

        [Fact]
        public void StringHelpers()
        {
            // Case does not matter, but only the words true and false count, so "yes" and "no" are
            // neither.
            Assert.True("TRUE".IsTrue());
            Assert.False("yes".IsTrue());
            Assert.True("False".IsFalse());
            Assert.False("no".IsFalse());
            // A space must encode as %20 rather than a plus sign, and & as %26.
            Assert.Equal("a%20b%26c", "a b&c".UrlEncode());
            Assert.Equal("a b&c", "a%20b%26c".UrlDecode());
        }

        [Fact]
        public void SerializeObjGivesTheSameValuesBack()
        {
            // A non-ASCII key and a value full of markup and quote characters check that
            // serializing escapes them and deserializing restores them exactly.
            var settings = new List<UserWidgetSetting> { new UserWidgetSetting { Key = "标题", Value = "<a href=\"x\">'&'</a>" } };

            var back = SerializeObj<List<UserWidgetSetting>>.DeSerialize(SerializeObj<List<UserWidgetSetting>>.Serialize(settings));

            Assert.Equal("标题", back[0].Key);
            Assert.Equal("<a href=\"x\">'&'</a>", back[0].Value);
        }
    }
}

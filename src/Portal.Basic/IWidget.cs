using System.Collections.Generic;

namespace Portal.Basic
{
	/// <summary>
	/// Key is either a control ID, or id$suffix for a CheckBoxList item, as read by
	/// BaseWidget.BindSettingValues.
	/// </summary>
	public class UserWidgetSetting
	{
		private string _key;

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
		private string _value;

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}


	};

	/// <summary>
	/// 微件模型的基础接口,UserControl继承了该类(BaseWidget)
	/// </summary>
	public interface IWidget
	{
		IWidgetContainer Host
		{
			get;
			set;
		}

		/// <summary>
		/// BaseWidget.BindSettingValues reads this and needs it non-null.
		/// </summary>
		IList<UserWidgetSetting> SettingValues
		{
			get;
			set;
		}

		string DefaultSetting
		{
			get;
			set;
		}
		/// <summary>
		/// BaseWidget satisfies this through the ID it inherits from Control.
		/// </summary>
		string ID
		{
			get;
			set;
		}
		/// <summary>
		/// 客户端刷新函数,不需要时该属性值空切不为null即可
		/// </summary>
		string ClientRefreshFunc
		{
			get;
		}

		/// <summary>
		/// 扩展配置值,如这个微件只想在PC上显示,在移动设备上不显示时,设置扩展属性
		/// </summary>
		Dictionary<string, string> ExtendValues
		{
			get;
			set;
		}

		/// <summary>
		/// 替代ClientRefreshFunc,以后版本会移除该属性
		/// </summary>
		RefreshResult RefreshResult
		{
			get;
			set;
		}

		/// <summary>
		/// 微件的扩展配置
		/// </summary>
		Dictionary<string, string> Config
		{
			get;
			set;
		}

		/// <summary>
		/// 微件ID
		/// </summary>
		string WidgetId
		{
			get;
			set;
		}

		/// <summary>
		/// 用户微件ID
		/// </summary>
		string UserWidgetId
		{
			get;
			set;
		}
	}

	/// <summary>
	/// 微件容器接口,用于给微件传递参数
	/// </summary>
	public interface IWidgetContainer
	{
		/// <summary>
		/// 角色Key
		/// </summary>
		List<string> RoleKey
		{
			get;
			set;
		}

		/// <summary>
		/// 扩展属性
		/// </summary>
		Dictionary<string, string> ExtendValue
		{
			get;
			set;
		}

		/// <summary>
		/// 当前用户的组Id
		/// </summary>
		string GroupId
		{
			get;
			set;
		}

		/// <summary>
		/// 用户的Key
		/// </summary>
		string UserKey
		{
			get;
			set;
		}
	}
}

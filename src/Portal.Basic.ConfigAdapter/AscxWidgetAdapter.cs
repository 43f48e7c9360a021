/*
 * Describes an .ascx widget by a virtual path, an assembly name and a type's full name, taken
 * either directly or from an XML fragment, and validates them into a configuration string.
 * WidgetConfigAdapter checks in turn that the file exists under the current web application, that
 * the assembly loads, that the type can be instantiated, that the instance is a UserControl and
 * that it can be cast to IWidget. Any failed step throws. On success it returns XML with the same
 * Path, Assembly and FullName elements that the XML constructor reads back.
 */
using System;
using System.Xml;
using System.Web;
using System.IO;
using System.Reflection;
using System.Web.UI;

namespace Portal.Basic.ConfigAdapter
{
    public class AscxWidgetAdapter : IWidgetAdapter
    {

        #region Properties

        private string _assembly;

        public string _Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        private string _fullName;

        public string _FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        private string _path;

        public string _Path
        {
            get { return _path; }
            set { _path = value; }
        }
        
        #endregion

        #region Constructor

        public AscxWidgetAdapter(string path, string assembly, string fullName)
        {
            _Path = path;
            _Assembly = assembly;
            _FullName = fullName;
        }

        /// <summary>
        /// Reads the Value attribute of the first Path, Assembly and FullName elements found
        /// anywhere in the document, so a missing element or attribute ends in a
        /// NullReferenceException. Leaving XmlResolver null stops the document from resolving
        /// external resources while it loads.
        /// </summary>
        public AscxWidgetAdapter(string XMLConfig)
        {
            XmlDocument domdoc = new XmlDocument();
            domdoc.XmlResolver = null;
            domdoc.LoadXml(XMLConfig);
            _Path = domdoc.SelectSingleNode("//Path").Attributes["Value"].Value;
            _Assembly = domdoc.SelectSingleNode("//Assembly").Attributes["Value"].Value;
            _FullName = domdoc.SelectSingleNode("//FullName").Attributes["Value"].Value; 
        }
        #endregion

        #region Interface Function

        public string WidgetConfigAdapter()
        {

            try
            {
                string resultXML = "";
                // MapPath needs HttpContext.Current, so this only runs inside a web request; a
                // virtual path such as ~/Widgets/A.ascx is mapped to a physical file before the
                // existence check.
                if (File.Exists(HttpContext.Current.Server.MapPath(_Path)))
                {
                    Assembly assembly = Assembly.Load(_Assembly);
                    
                    if (assembly != null)
                    {
                        object o = assembly.CreateInstance(_FullName);
                        if (o != null)
                        {

                            if (o is UserControl)
                            {
                                try
                                {
                                    // The cast is only a check: an InvalidCastException is turned
                                    // into an exception whose message asks that the control
                                    // implement IWidget.
                                    var w = (IWidget)o;
                                }
                                catch (System.Exception)
                                {
                                    throw new System.Exception("请确认该用户控件是否继承了Portal.Basic.IWidget。");
                                }
                            }
                            else
                            {
                                throw new System.Exception(string.Format("{0}未继承自System.Web.UI.UserControl。", _Path));
                            }
                        }
                        else
                        {
                            throw new System.Exception(string.Format("无法找到类型{0},请确认名称空间是否正确。", _FullName));
                        }

                    }
                    else
                    {
                        throw new System.Exception(string.Format("不存在指定程序集{0}!", _Assembly));
                    }
                    // For path ~/W/A.ascx, assembly Lib and type Lib.A this yields <Widget><Path
                    // Value='~/W/A.ascx' /><Assembly Value='Lib' /><FullName Value='Lib.A'
                    // /></Widget>.
                    resultXML = string.Format("<Widget><Path Value='{0}' /><Assembly Value='{1}' /><FullName Value='{2}' /></Widget>", _Path, _Assembly, _FullName);
                }
                else
                {
                    throw new System.Exception(string.Format("找不到用户控件{0}!", _Path));
                }
                return resultXML;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public WidgetType GetWidgetType()
        {
            return WidgetType.ascx;
        }

        #endregion
    }
}

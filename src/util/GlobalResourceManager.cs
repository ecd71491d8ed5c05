/*
 * Resolves display strings by alias for one culture fixed at construction, looking first in the
 * Framework assembly's resource table, then in this assembly's, and returning the alias itself
 * when neither yields text. The constructor stores the culture before building both managers,
 * which GetString needs.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Text;
using JalvaTor.Framework.util;
using System.Threading;
using System.Globalization;

namespace JalvaTor.EAV.util
{
    public class GlobalResourceManager : IGlobalResourceManager
    {
        private ResourceManager _currentResourseManager = null;
        private ResourceManager _frmwrkResourseManager = null;
        private CultureInfo _culture = Thread.CurrentThread.CurrentUICulture;


        public GlobalResourceManager(CultureInfo culture)
        {
            _culture = culture;
            InitManager();
        }

        private void InitManager()
        {
            Assembly assemblyWindows = Assembly.GetExecutingAssembly();
            _currentResourseManager = new ResourceManager("JalvaTor.EAV.Properties.Resources", assemblyWindows);
            // With IgnoreCase set, aliases differing only in letter case resolve to the same
            // entry.
            _currentResourseManager.IgnoreCase = true;

            //Загрузка файла ресурсов проекта Framework по умолчанию
            Assembly assemblyFramework = Assembly.GetAssembly(typeof(DateUtil));
            _frmwrkResourseManager = new ResourceManager("JalvaTor.Framework.Properties.Resources", assemblyFramework);
            _frmwrkResourseManager.IgnoreCase = true;
        }

        public string GetString(string alias)
        {            
            string result = null;
            
            try
            {
                // Framework is queried first, so its entry wins when both tables define an alias.
                result  = _frmwrkResourseManager.GetString(alias, _culture);

                //Если в файле ресурсов Framework не найдено
                if (String.IsNullOrEmpty(result))
                {
                    result = _currentResourseManager.GetString(alias, _culture);

                    //Если в файле Resources текущего приложения не найдено, возвращаем alias
                    if (String.IsNullOrEmpty(result))
                    {
                        return alias;
                    }
                }
            }
            catch (Exception)
            {
                // Any lookup failure also yields the alias instead of propagating.
                return alias;
            }

            return result;
        }
    }
}

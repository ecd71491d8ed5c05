/*
 * Shows modal message boxes whose text and title are looked up through the global resource
 * manager, falling back to the key itself while none is set. ShowAndLog writes the looked-up text
 * and the exception to the log before showing the box.
 */
using System;
using System.Windows.Forms;
using JalvaTor.Framework.service;

namespace JalvaTor.EAV.Forms.messages
{
    /// <summary>
    /// Message boxes whose title and text are resource keys; a text that is no key shows as it is.
    /// </summary>
    public static class ErrorMessage
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ErrorMessage));

        private static string Text(string key)
        {
            return GlobalContextService.GetGlobalResourseManager() == null ? key : GlobalContextService.GetGlobalResourseManager().GetString(key);
        }

        public static void Show(string titleKey, string textKey)
        {
            // The icon follows the title key: error, then warning, otherwise information.
            MessageBox.Show(Text(textKey), Text(titleKey), MessageBoxButtons.OK,
                titleKey == "message_error" ? MessageBoxIcon.Error : titleKey == "message_warning" ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        public static void Show(string key, Exception ex)
        {
            MessageBox.Show(Text(key), Text("message_error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowAndLog(string key, Exception ex)
        {
            log.Error(Text(key), ex);
            Show(key, ex);
        }
    }
}

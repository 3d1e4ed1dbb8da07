using System;
using System.Configuration;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Core;

namespace Torvoza.Common
{
    public class CommonCustomerEventArgs : EventArgs
    {
        public object Value { get; set; }

        public bool Cancel { get; set; }
    }

    public static class ConvertService
    {
        public static string ConvertToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static int ConvertToInt(object value)
        {
            decimal result;
            return decimal.TryParse(ConvertToString(value), out result) ? (int)result : 0;
        }
    }

    public static class GenericCommon
    {
        public static bool IsHasRow(DataTable dt)
        {
            return dt != null && dt.Rows.Count > 0;
        }

        public static DataRow GetDataRowByDataTableSelect(DataTable dt, string filter)
        {
            DataRow[] rows = dt.Select(filter);
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>
        /// Gives each named column its caption; module is the language module of the captions,
        /// which this screen leaves empty.
        /// </summary>
        public static void GridViewSetCaption(GridView view, string module, string[] fieldNames, string[] captions)
        {
            for (int i = 0; i < fieldNames.Length; i++)
                view.Columns[fieldNames[i]].Caption = captions[i];
        }

        public static void GridViewBestFitColumns(GridView view)
        {
            view.GridControl.AutoResizeColumns();
        }
    }

    public enum LanguageMenuCategory
    {
        Message
    }

    public static class LanguageManager
    {
        /// <summary>
        /// The stored text for the language of the setting "Language", else the text given.
        /// </summary>
        public static string GetLanguage(LanguageMenuCategory category, string module, string text)
        {
            string language = ConfigurationManager.AppSettings["Language"];
            if (string.IsNullOrEmpty(language))
                return text;
            DataTable dt = DbHelper.Query("select Translation from LanguageText where Language = @p0 and Category = @p1 and Module = @p2 and Text = @p3",
                language, category.ToString(), module, text);
            return GenericCommon.IsHasRow(dt) ? ConvertService.ConvertToString(dt.Rows[0][0]) : text;
        }
    }
}

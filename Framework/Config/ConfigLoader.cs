using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Framework.Config
{
    /// <summary>
    /// Fills a config class's private static _itemDict (keyed by id) and _itemList (row order)
    /// from a CSV table:
    /// - UTF-8 (BOM allowed), comma-separated, RFC-4180 quoting ("a,b", "" for a quote);
    /// - row 1 holds the item class's property names (case-sensitive); every later row whose id
    ///   cell is an integer is one item, other rows (blank ones too) are skipped;
    /// - property types int, float, string, int[], float[], string[]; array cells separate
    ///   elements with '|'; an empty array cell is an empty array, an empty int/float cell 0,
    ///   an empty string cell ""; floats use the invariant culture.
    /// </summary>
    public static class ConfigLoader
    {
        private const BindingFlags STATIC_FIELD = BindingFlags.NonPublic | BindingFlags.Static;

        public static void Load(string text, Type configType, Type itemType)
        {
            var rows = ReadRows(text);
            var dictField = configType.GetField("_itemDict", STATIC_FIELD);
            var listField = configType.GetField("_itemList", STATIC_FIELD);
            var dict = (IDictionary)Activator.CreateInstance(dictField.FieldType);
            var list = (IList)Activator.CreateInstance(listField.FieldType);
            var header = rows[0];
            var properties = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            int idColumn = header.IndexOf("id");
            for (int r = 1; r < rows.Count; r++)
            {
                var row = rows[r];
                int id;
                if (idColumn < 0 || idColumn >= row.Count || !int.TryParse(row[idColumn], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    continue;
                var item = Activator.CreateInstance(itemType);
                foreach (var property in properties)
                {
                    int column = header.IndexOf(property.Name);
                    string cell = column >= 0 && column < row.Count ? row[column] : "";
                    property.SetValue(item, ReadCell(cell, property.PropertyType));
                }
                dict[id] = item;
                list.Add(item);
            }
            dictField.SetValue(null, dict);
            listField.SetValue(null, list);
        }

        private static object ReadCell(string cell, Type type)
        {
            if (type == typeof(string))
                return cell;
            if (type == typeof(int))
                return cell.Length == 0 ? 0 : int.Parse(cell, CultureInfo.InvariantCulture);
            if (type == typeof(float))
                return cell.Length == 0 ? 0f : float.Parse(cell, CultureInfo.InvariantCulture);
            var parts = cell.Length == 0 ? new string[0] : cell.Split('|');
            var array = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++)
                array.SetValue(ReadCell(parts[i], type.GetElementType()), i);
            return array;
        }

        private static List<List<string>> ReadRows(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        cell.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',' || c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Length = 0;
                    if (c == '\n')
                    {
                        rows.Add(row);
                        row = new List<string>();
                    }
                }
                else if (c != '\r')
                    cell.Append(c);
            }
            row.Add(cell.ToString());
            rows.Add(row);
            return rows;
        }
    }
}

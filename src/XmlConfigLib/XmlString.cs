/*
 * Builds the text of a DataSet-style XML document by concatenating strings. The pieces fit
 * together as OpenDataSet, an optional inline schema between OpenSchema and CloseSchema, table
 * elements made of SetData fields, and finally CloseDataSet. Matching each Open call with its
 * Close call keeps the result well formed.
 */
using System;

namespace XmlConfigLib
{
    public class XmlString
    {
        public static string OpenDataSet()
        {
            return "<?xml version='1.0'?>\r\n" +
                "<DataSet>\r\n";
        }

        public static string CloseDataSet()
        {
            return "</DataSet>";
        }

        public static string OpenSchema()
        {
            return "<xs:schema id='DataSet' xmlns='' xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:msdata='urn:schemas-microsoft-com:xml-msdata'>\r\n" +
                "<xs:element name='DataSet' msdata:IsDataSet='true' msdata:UseCurrentLocale='true'>\r\n" +
                "<xs:complexType>\r\n" +
                "<xs:choice minOccurs='0' maxOccurs='unbounded'>\r\n" ;
        }

        public static string CloseSchema()
        {
            return "</xs:choice>\r\n" +
                "</xs:complexType>\r\n" +
                "</xs:element>\r\n" +
                "</xs:schema>\r\n";
        }

        public static string OpenTable(string aTableName)
        {
            return "<" + aTableName + ">\r\n";
        }

        public static string CloseTable(string aTableName)
        {
            return "</" + aTableName + ">\r\n";
        }

        public static string SetData(string aFieldName, string aValue)
        {
            // aValue is inserted verbatim, so text containing < or & must be escaped before the
            // call.
            return "<" + aFieldName + ">"+ aValue + "</" + aFieldName + ">\r\n";
        }

        public static string SetData(string aFieldName, decimal aValue)
        {
            // The "0.00" format always writes two decimals, and the replacement turns a culture's
            // decimal comma into a dot, so 1234.5 gives 1234.50 under both French and English
            // cultures.
            return "<" + aFieldName + ">" + aValue.ToString("0.00").Replace(",", ".") + "</" + aFieldName + ">\r\n";
        }
    }
}

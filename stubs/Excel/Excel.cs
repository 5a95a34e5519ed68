// Stand-in for the older Excel reader API that Form1.zxls calls (namespace Excel): only the
// members the program uses. The reading itself is handed on to the ExcelDataReader 3.6.0 package.
using System;
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader
    {
        DataSet AsDataSet();
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new ExcelBinaryReader(ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream));
        }
    }

    class ExcelBinaryReader : IExcelDataReader
    {
        ExcelDataReader.IExcelDataReader reader;

        public ExcelBinaryReader(ExcelDataReader.IExcelDataReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// One table per sheet in sheet order, every row in file order (the header too), one
        /// column per field, each cell as the reader gives it and DBNull where it is empty.
        /// </summary>
        public DataSet AsDataSet()
        {
            DataSet ds = new DataSet();
            do
            {
                DataTable dt = ds.Tables.Add(reader.Name);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    dt.Columns.Add("Column" + i, typeof(object));
                }
                while (reader.Read())
                {
                    // GetValues is not supported by this reader, so the cells are read one by one.
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    }
                    dt.Rows.Add(row);
                }
            }
            while (reader.NextResult());
            return ds;
        }

        public void Close()
        {
            reader.Close();
        }
    }
}

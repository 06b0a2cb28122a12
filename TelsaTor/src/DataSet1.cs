using System.Data;

namespace TelsaTor
{
    /// <summary>
    /// The typed DataSet of the main window's binding sources: DataSet1 with the table
    /// DataTable1, the DataMember of bindingSource2.
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            this.DataSetName = "DataSet1";
            this.Tables.Add("DataTable1");
        }
    }
}

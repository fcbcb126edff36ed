/*
 * LINQ to SQL context for the MerchantMagic database, exposing the ProductAudits, ProductAuditTxes
 * and EventLogs tables through GetTable, with column mapping read from attributes on the row
 * classes. Every constructor passes its connection to DataContext and then calls the OnCreated
 * partial hook, which does something only if another part of the class implements it.
 */
#pragma warning disable 1591

namespace mmFundamental
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="MerchantMagic")]
	public partial class mmDbServiceDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Built once and shared by every context that does not supply its own mapping source.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    partial void OnCreated();
    
    /// <summary>
    /// Uses the library's MerchantMagicConnectionString setting, the same value CustomerLink passes
    /// in.
    /// </summary>
    public mmDbServiceDataContext() : 
        base(global::mmFundamental.Properties.Settings.Default.MerchantMagicConnectionString, mappingSource)
    {
        OnCreated();
    }
    
    public mmDbServiceDataContext(string connection) : 
            base(connection, mappingSource)
    {
        OnCreated();
    }
    
    public mmDbServiceDataContext(System.Data.IDbConnection connection) : 
            base(connection, mappingSource)
    {
        OnCreated();
    }
    
    public mmDbServiceDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
            base(connection, mappingSource)
    {
        OnCreated();
    }
    
    public mmDbServiceDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
            base(connection, mappingSource)
    {
        OnCreated();
    }
    
    public System.Data.Linq.Table<ProductAudit> ProductAudits
    {
        get
        {
            return this.GetTable<ProductAudit>();
        }
    }
    
    public System.Data.Linq.Table<ProductAuditTx> ProductAuditTxes
    {
        get
        {
            return this.GetTable<ProductAuditTx>();
        }
    }
    
    public System.Data.Linq.Table<EventLog> EventLogs
    {
        get
        {
            return this.GetTable<EventLog>();
        }
    }
}
}
#pragma warning restore 1591

/*
 * Maps rows of dbo.ProductAuditTx. Each row holds a transaction number, type, time, status and a
 * short text response, plus a nullable ProductAudit_ID column meant to hold a ProductAudit key.
 * The ID is an identity value that the database assigns and that is copied back after an insert.
 * Setters raise the changing and changed notifications only when the new value differs, with
 * partial hooks run around the assignment.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace mmFundamental
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductAuditTx")]
	public partial class ProductAuditTx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances, so PropertyChanging always reports an empty property name
		/// rather than the property being set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _ProductAudit_ID;
		
		private System.Nullable<long> _TxNumber;
		
		private System.Nullable<int> _TxType;
		
		private System.Nullable<System.DateTime> _TxDateTime;
		
		private System.Nullable<int> _TxStatus;
		
		private string _TxResponce;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Calls to these partial hooks are dropped by the language unless another part of the class
    /// gives them a body.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnProductAudit_IDChanging(System.Nullable<long> value);
    partial void OnProductAudit_IDChanged();
    partial void OnTxNumberChanging(System.Nullable<long> value);
    partial void OnTxNumberChanged();
    partial void OnTxTypeChanging(System.Nullable<int> value);
    partial void OnTxTypeChanged();
    partial void OnTxDateTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnTxDateTimeChanged();
    partial void OnTxStatusChanging(System.Nullable<int> value);
    partial void OnTxStatusChanged();
    partial void OnTxResponceChanging(string value);
    partial void OnTxResponceChanged();
    #endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public ProductAuditTx()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this value on insert, and AutoSync.OnInsert copies it back after
		/// SubmitChanges. On a new object it stays 0 until that happens.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain nullable number with no association declared, so no ProductAudit object is
		/// loaded through it. Null leaves the row unlinked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductAudit_ID", DbType="BigInt")]
		public System.Nullable<long> ProductAudit_ID
		{
			get
			{
				return this._ProductAudit_ID;
			}
			set
			{
				if ((this._ProductAudit_ID != value))
				{
					this.OnProductAudit_IDChanging(value);
					this.SendPropertyChanging();
					this._ProductAudit_ID = value;
					this.SendPropertyChanged("ProductAudit_ID");
					this.OnProductAudit_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxNumber", DbType="BigInt")]
		public System.Nullable<long> TxNumber
		{
			get
			{
				return this._TxNumber;
			}
			set
			{
				if ((this._TxNumber != value))
				{
					this.OnTxNumberChanging(value);
					this.SendPropertyChanging();
					this._TxNumber = value;
					this.SendPropertyChanged("TxNumber");
					this.OnTxNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxType", DbType="Int")]
		public System.Nullable<int> TxType
		{
			get
			{
				return this._TxType;
			}
			set
			{
				if ((this._TxType != value))
				{
					this.OnTxTypeChanging(value);
					this.SendPropertyChanging();
					this._TxType = value;
					this.SendPropertyChanged("TxType");
					this.OnTxTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime cannot hold dates before 1753, so DateTime.MinValue would fail at submit;
		/// null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> TxDateTime
		{
			get
			{
				return this._TxDateTime;
			}
			set
			{
				if ((this._TxDateTime != value))
				{
					this.OnTxDateTimeChanging(value);
					this.SendPropertyChanging();
					this._TxDateTime = value;
					this.SendPropertyChanged("TxDateTime");
					this.OnTxDateTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxStatus", DbType="Int")]
		public System.Nullable<int> TxStatus
		{
			get
			{
				return this._TxStatus;
			}
			set
			{
				if ((this._TxStatus != value))
				{
					this.OnTxStatusChanging(value);
					this.SendPropertyChanging();
					this._TxStatus = value;
					this.SendPropertyChanged("TxStatus");
					this.OnTxStatusChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 50 characters, so a longer response does not fit when it is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxResponce", DbType="NVarChar(50)")]
		public string TxResponce
		{
			get
			{
				return this._TxResponce;
			}
			set
			{
				if ((this._TxResponce != value))
				{
					this.OnTxResponceChanging(value);
					this.SendPropertyChanging();
					this._TxResponce = value;
					this.SendPropertyChanged("TxResponce");
					this.OnTxResponceChanged();
				}
			}
		}

        /// <summary>
        /// Each setter calls this before assigning the field and calls SendPropertyChanged after,
        /// so listeners can read the old value first.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object on each call carries the name the setter passes.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591

/*
 * Maps rows of dbo.ProductAudit. Each row holds a barcode with an optional transaction type,
 * price, cost, product, employee, receipt and receiving IDs, new and used adjustment and on-hand
 * counts, and an update time. Unlike EventLog and ProductAuditTx, the primary key here is not
 * generated by the database, so the caller sets the ID before inserting. Every setter skips equal
 * values; otherwise it runs the partial Changing hook, raises PropertyChanging, assigns the field,
 * raises PropertyChanged with the name, and runs the Changed hook. ID and Barcode are the only
 * columns declared non-nullable.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace mmFundamental
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductAudit")]
	public partial class ProductAudit : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves all objects, so PropertyChanging never names the property. Listeners
		/// that need the name must use PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Barcode;
		
		private System.Nullable<int> _TransactionType;
		
		private System.Nullable<decimal> _Price;
		
		private System.Nullable<decimal> _Cost;
		
		private System.Nullable<long> _ProductId;
		
		private System.Nullable<int> _AdjustNew;
		
		private System.Nullable<int> _AdjustUsed;
		
		private System.Nullable<int> _EmployeeID;
		
		private System.Nullable<System.DateTime> _UpdateDate;
		
		private System.Nullable<long> _ReceiptID;
		
		private System.Nullable<long> _ReceivingID;
		
		private System.Nullable<int> _OnHandNew;
		
		private System.Nullable<int> _OnHandUsed;

    #region Extensibility Method Definitions
    /// <summary>
    /// Calls to partial methods with no implementing body are dropped by the language, arguments
    /// included. These hooks act only where another part of the class defines them.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnBarcodeChanging(string value);
    partial void OnBarcodeChanged();
    partial void OnTransactionTypeChanging(System.Nullable<int> value);
    partial void OnTransactionTypeChanged();
    partial void OnPriceChanging(System.Nullable<decimal> value);
    partial void OnPriceChanged();
    partial void OnCostChanging(System.Nullable<decimal> value);
    partial void OnCostChanged();
    partial void OnProductIdChanging(System.Nullable<long> value);
    partial void OnProductIdChanged();
    partial void OnAdjustNewChanging(System.Nullable<int> value);
    partial void OnAdjustNewChanged();
    partial void OnAdjustUsedChanging(System.Nullable<int> value);
    partial void OnAdjustUsedChanged();
    partial void OnEmployeeIDChanging(System.Nullable<int> value);
    partial void OnEmployeeIDChanged();
    partial void OnUpdateDateChanging(System.Nullable<System.DateTime> value);
    partial void OnUpdateDateChanged();
    partial void OnReceiptIDChanging(System.Nullable<long> value);
    partial void OnReceiptIDChanged();
    partial void OnReceivingIDChanging(System.Nullable<long> value);
    partial void OnReceivingIDChanged();
    partial void OnOnHandNewChanging(System.Nullable<int> value);
    partial void OnOnHandNewChanged();
    partial void OnOnHandUsedChanging(System.Nullable<int> value);
    partial void OnOnHandUsedChanged();
    #endregion

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The constructor only runs the OnCreated hook, so every field starts at its default: ID
        /// is 0, Barcode is null and the rest are null.
        /// </summary>
        public ProductAudit()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Because IsDbGenerated is not set, the ID held here is the value inserted. Two new
		/// objects left at 0 would claim the same key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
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
		/// NChar(50) is fixed width, so SQL Server pads shorter values with trailing spaces. A
		/// barcode saved as ABC reads back as ABC followed by 47 spaces. The column does not accept
		/// null, so Barcode must be set before an insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NChar(50) NOT NULL", CanBeNull=false)]
		public string Barcode
		{
			get
			{
				return this._Barcode;
			}
			set
			{
				// String != compares by value, so an unpadded barcode and its padded form count as
				// different and raise change events.
				if ((this._Barcode != value))
				{
					this.OnBarcodeChanging(value);
					this.SendPropertyChanging();
					this._Barcode = value;
					this.SendPropertyChanged("Barcode");
					this.OnBarcodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="Int")]
		public System.Nullable<int> TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				// On nullable values != is lifted: null against null is equal and skips the
				// update, while null against 0 differs and raises the events.
				if ((this._TransactionType != value))
				{
					this.OnTransactionTypeChanging(value);
					this.SendPropertyChanging();
					this._TransactionType = value;
					this.SendPropertyChanged("TransactionType");
					this.OnTransactionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Money keeps four decimal places, so a price with more digits, such as 1.23456, does not
		/// read back unchanged; Cost behaves the same.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Money")]
		public System.Nullable<decimal> Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this.OnPriceChanging(value);
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
					this.OnPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Money")]
		public System.Nullable<decimal> Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if ((this._Cost != value))
				{
					this.OnCostChanging(value);
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
					this.OnCostChanged();
				}
			}
		}
		
		/// <summary>
		/// ProductId, ReceiptID and ReceivingID are plain nullable numbers. No association is
		/// declared here, so they give no navigation to other objects.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="BigInt")]
		public System.Nullable<long> ProductId
		{
			get
			{
				return this._ProductId;
			}
			set
			{
				if ((this._ProductId != value))
				{
					this.OnProductIdChanging(value);
					this.SendPropertyChanging();
					this._ProductId = value;
					this.SendPropertyChanged("ProductId");
					this.OnProductIdChanged();
				}
			}
		}
		
		/// <summary>
		/// AdjustNew, AdjustUsed, OnHandNew and OnHandUsed are each stored as given; this class
		/// does not relate adjustments to on-hand counts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdjustNew", DbType="Int")]
		public System.Nullable<int> AdjustNew
		{
			get
			{
				return this._AdjustNew;
			}
			set
			{
				if ((this._AdjustNew != value))
				{
					this.OnAdjustNewChanging(value);
					this.SendPropertyChanging();
					this._AdjustNew = value;
					this.SendPropertyChanged("AdjustNew");
					this.OnAdjustNewChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdjustUsed", DbType="Int")]
		public System.Nullable<int> AdjustUsed
		{
			get
			{
				return this._AdjustUsed;
			}
			set
			{
				if ((this._AdjustUsed != value))
				{
					this.OnAdjustUsedChanging(value);
					this.SendPropertyChanging();
					this._AdjustUsed = value;
					this.SendPropertyChanged("AdjustUsed");
					this.OnAdjustUsedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeID", DbType="Int")]
		public System.Nullable<int> EmployeeID
		{
			get
			{
				return this._EmployeeID;
			}
			set
			{
				if ((this._EmployeeID != value))
				{
					this.OnEmployeeIDChanging(value);
					this.SendPropertyChanging();
					this._EmployeeID = value;
					this.SendPropertyChanged("EmployeeID");
					this.OnEmployeeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime cannot hold dates before 1753, so DateTime.MinValue would fail at submit;
		/// null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> UpdateDate
		{
			get
			{
				return this._UpdateDate;
			}
			set
			{
				if ((this._UpdateDate != value))
				{
					this.OnUpdateDateChanging(value);
					this.SendPropertyChanging();
					this._UpdateDate = value;
					this.SendPropertyChanged("UpdateDate");
					this.OnUpdateDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiptID", DbType="BigInt")]
		public System.Nullable<long> ReceiptID
		{
			get
			{
				return this._ReceiptID;
			}
			set
			{
				if ((this._ReceiptID != value))
				{
					this.OnReceiptIDChanging(value);
					this.SendPropertyChanging();
					this._ReceiptID = value;
					this.SendPropertyChanged("ReceiptID");
					this.OnReceiptIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivingID", DbType="BigInt")]
		public System.Nullable<long> ReceivingID
		{
			get
			{
				return this._ReceivingID;
			}
			set
			{
				if ((this._ReceivingID != value))
				{
					this.OnReceivingIDChanging(value);
					this.SendPropertyChanging();
					this._ReceivingID = value;
					this.SendPropertyChanged("ReceivingID");
					this.OnReceivingIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandNew", DbType="Int")]
		public System.Nullable<int> OnHandNew
		{
			get
			{
				return this._OnHandNew;
			}
			set
			{
				if ((this._OnHandNew != value))
				{
					this.OnOnHandNewChanging(value);
					this.SendPropertyChanging();
					this._OnHandNew = value;
					this.SendPropertyChanged("OnHandNew");
					this.OnOnHandNewChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandUsed", DbType="Int")]
		public System.Nullable<int> OnHandUsed
		{
			get
			{
				return this._OnHandUsed;
			}
			set
			{
				if ((this._OnHandUsed != value))
				{
					this.OnOnHandUsedChanging(value);
					this.SendPropertyChanging();
					this._OnHandUsed = value;
					this.SendPropertyChanged("OnHandUsed");
					this.OnOnHandUsedChanged();
				}
			}
		}

        /// <summary>
        /// This method is protected virtual, so a subclass can change how notifications are raised.
        /// Each setter calls it before assigning and calls SendPropertyChanged after.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object on each call carries the name passed by the setter.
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

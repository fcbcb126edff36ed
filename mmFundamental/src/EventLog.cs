/*
 * Maps rows of the dbo.EventLog table to objects holding a nullable level, category, description
 * and time, plus an ID that the database assigns. Each setter does nothing when the value is
 * unchanged. Otherwise it calls the partial Changing hook, raises PropertyChanging, stores the
 * field, raises PropertyChanged with the property name, and calls the Changed hook. That order
 * lets a change tracker see the old value before it is overwritten. Log.Logit fills these objects
 * and inserts them through the shared data context.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace mmFundamental
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EventLog")]
	public partial class EventLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object, so PropertyChanging always carries an empty
		/// property name. Listeners learn only that something on the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<int> _Loglevel;
		
		private string _Category;
		
		private string _Description;
		
		private System.Nullable<System.DateTime> _EventTime;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// The language drops calls to partial methods that have no implementing body. These hooks
    /// therefore do nothing unless another part of the class implements them.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnLoglevelChanging(System.Nullable<int> value);
    partial void OnLoglevelChanged();
    partial void OnCategoryChanging(string value);
    partial void OnCategoryChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnEventTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnEventTimeChanged();
    #endregion
		
		public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
		
		public EventLog()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the identity value. After an insert is submitted, AutoSync.OnInsert
		/// reads that value back into _ID, so ID is 0 on a new object until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Loglevel", DbType="Int")]
		public System.Nullable<int> Loglevel
		{
			get
			{
				return this._Loglevel;
			}
			set
			{
				if ((this._Loglevel != value))
				{
					this.OnLoglevelChanging(value);
					this.SendPropertyChanging();
					this._Loglevel = value;
					this.SendPropertyChanged("Loglevel");
					this.OnLoglevelChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 50 characters, so a longer category does not fit when it is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="NVarChar(50)")]
		public string Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					this.OnCategoryChanging(value);
					this.SendPropertyChanging();
					this._Category = value;
					this.SendPropertyChanged("Category");
					this.OnCategoryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime cannot hold dates before 1753, so DateTime.MinValue would fail at submit;
		/// null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> EventTime
		{
			get
			{
				return this._EventTime;
			}
			set
			{
				if ((this._EventTime != value))
				{
					this.OnEventTimeChanging(value);
					this.SendPropertyChanging();
					this._EventTime = value;
					this.SendPropertyChanged("EventTime");
					this.OnEventTimeChanged();
				}
			}
		}

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// New args are allocated on each call because, unlike the changing event, these carry the
        /// property name.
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

/*
 * Base for data objects that notify listeners when their properties change and can wrap a
 * DataTable row. Derived classes call Init to keep the table and row, and override Validate and
 * SaveChanges. They raise change events either by name through OnPropertyChanged or through
 * SetNotifyingProperty, which takes the property as a lambda and reads its name from the
 * expression.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;

namespace Common.DataObject
{
    public abstract class BaseDOType : INotifyPropertyChanged
    {
        private bool _isSelected = false;
        private AbstractMessageType _message = null;

        protected DataTable dataTable;
        protected DataRow dataRow;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void SetNotifyingProperty<T>(Expression<Func<T>> expression, ref T field, T value)
        {
            // A null field always takes the new value and raises the event, even when the new
            // value is null too. Otherwise Equals decides, so an equal value leaves both the field
            // and the listeners untouched.
            if (field == null || !field.Equals(value))
            {
                field = value;
                this.OnPropertyChanged(GetPropertyName(expression));
            }
        }

        protected string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            // The cast requires the lambda body to be a plain member access such as () => Name;
            // any other body throws InvalidCastException.
            var memberExpression = (MemberExpression)expression.Body;
            return memberExpression.Member.Name; //<-------  memberExpression.Member.Name will return whatever property consumer typed.
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                if (this._isSelected != value)
                {
                    this._isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public AbstractMessageType Message
        {
            get
            {
                return this._message;
            }
            set
            {
                if (this._message != value)
                {
                    this._message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }

        public virtual void Init(DataTable dataTable, DataRow dataRow)
        {
            this.dataTable = dataTable;
            this.dataRow = dataRow;
        }

        public virtual bool Validate()
        {
            return true;
        }

        public virtual void SaveChanges()
        {
        }
    }
}

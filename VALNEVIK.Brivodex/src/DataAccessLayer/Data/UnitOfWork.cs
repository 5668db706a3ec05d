using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.DataAccessLayer.Data
{
    /// <summary>
    /// A session over the company file's store. Reads give copies of the stored records, so an item changed by the
    /// caller is stored only when it is written and submitted; each record is kept by its Id under the type it is
    /// written as.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly CompanyFile _companyFile;
        private readonly List<(Type Type, object Item, bool Delete)> _changes = new List<(Type, object, bool)>();

        public UnitOfWork(CompanyFile companyFile)
        {
            _companyFile = companyFile;
        }

        public T GetItemById<T>(int id)
        {
            return (T)Copy(_companyFile.GetRecord(typeof(T), id));
        }

        public IEnumerable<T> GetItems<T>()
        {
            return _companyFile.GetRecords(typeof(T)).Select(Copy).Cast<T>().ToList();
        }

        /// <summary>
        /// The item gets the next free id of its type at once.
        /// </summary>
        public void Insert<T>(T item)
        {
            item.GetType().GetProperty("Id").SetValue(item, _companyFile.GetNextId(typeof(T)));
            Update(item);
        }

        public void Update<T>(T item)
        {
            _changes.Add((typeof(T), item, false));
        }

        public void Delete<T>(T item)
        {
            _changes.Add((typeof(T), item, true));
        }

        /// <summary>
        /// Writes the changes in the order they were made.
        /// </summary>
        public void SubmitChanges()
        {
            foreach (var change in _changes)
            {
                int id = (int)change.Item.GetType().GetProperty("Id").GetValue(change.Item);
                if (change.Delete)
                {
                    _companyFile.DeleteRecord(change.Type, id);
                }
                else
                {
                    _companyFile.SaveRecord(change.Type, id, Copy(change.Item));
                }
            }
            _changes.Clear();
        }

        public void Dispose()
        {
            _changes.Clear();
        }

        private static object Copy(object item)
        {
            return item == null ? null : MemberwiseCloneMethod.Invoke(item, null);
        }
    }
}

/*
 * Caches one record's field values, so reads come from a snapshot and later comparisons can report
 * which fields changed. EnsureValues fills the current and old arrays, one slot per field in
 * ParentTableDescriptor.Fields order. GetValue reads from that cache, and ResetValues drops it.
 * CompareAndUpdateValues reports the differences between the cache and the live values, then moves
 * the cache forward. UpdateValues writes supplied changes straight into both arrays. Every method
 * treats a null fieldValues array as having no cache.
 */
using System;
using System.Collections;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// GridRecord that maintains an cache of the property values synchronized with the underlying list.
    /// </summary>
    public class GridRecordWithValueCache :
        GridRecord
    {
        /// <summary>
        /// Null means no snapshot exists, and reads then go to the base record.
        /// </summary>
        private object[] fieldValues;
        /// <summary>
        /// ResetValues never clears this array, so GetOldValue keeps returning the last old values
        /// after a reset.
        /// </summary>
        private object[] oldValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRecordWithValueCache"/> class.
        /// </summary>
        /// <param name="parentTable">The parent table.</param>
        public GridRecordWithValueCache(Table parentTable)
            : base(parentTable)
        {
        }

        /// <summary>
        /// Resets the cache.
        /// </summary>
        public override void ResetValues()
        {
            fieldValues = null;
        }

        /// <summary>
        /// Updates the cache so that the record stores the current values.
        /// </summary>
        public override void EnsureValues()
        {
            if (fieldValues == null)
            {
                FieldDescriptorCollection fields = ParentTableDescriptor.Fields;
                int count = fields.Count;
                // The arrays are filled as temporaries and assigned only after the loop, so
                // fieldValues stays null until every slot is read.
                fieldValues = null;
                object[] newFieldValues = new object[count];
                object[] newOldValues = new object[count];

                for (int i = 0; i < count; i++)
                {
                    FieldDescriptor fd = fields[i];
                    object value = null;

                    // Fields that are not property fields are cached as null.
                    if (fd.IsPropertyField())
                        value = base.GetValue(fd);

                    newFieldValues[i] = value;
                    // The second array is a separate copy, so later writes to fieldValues do not
                    // change oldValues.
                    newOldValues[i] = value;
                }

                fieldValues = newFieldValues;
                oldValues = newOldValues;
            }
        }

        /// <summary>
        /// Gets the value for the specified field descriptor.
        /// </summary>
        /// <param name="fieldDescriptor">The field descriptor.</param>
        public override object GetValue(FieldDescriptor fieldDescriptor)
        {
            // The current record, or a field that is not a property field, always reads the live
            // value.
            if (fieldValues == null || IsCurrent || !fieldDescriptor.IsPropertyField())
                return base.GetValue(fieldDescriptor);

            FieldDescriptorCollection fields = ParentTableDescriptor.Fields;
            return fieldValues[fields.IndexOf(fieldDescriptor)];
        }

        /// <summary>
        /// Gets the old value for the specified field index.
        /// </summary>
        /// <param name="fieldIndex">Index of the field.</param>
        public override object GetOldValue(int fieldIndex)
        {
            if (oldValues != null)
                return oldValues[fieldIndex];
            // for ui, the old value is equal to the backend value
            return base.GetOldValue(fieldIndex);
        }

        /// <summary>
        /// Compares and updates values.
        /// </summary>
        public override ChangedFieldInfoCollection CompareAndUpdateValues()
        {
            if (fieldValues != null)
            {
                ChangedFieldInfoCollection collection = new ChangedFieldInfoCollection();
                FieldDescriptorCollection fields = ParentTableDescriptor.Fields;

                // The loop length comes from the cache, so it relies on the field count staying
                // the same since EnsureValues.
                for (int i = 0; i < fieldValues.Length; i++)
                {
                    FieldDescriptor fd = fields[i];
                    object value = fd.IsPropertyField() ? base.GetValue(fd) : null;

                    // Reference equality covers the null-to-null case, and Equals covers boxed
                    // values. For example, a cached 5 and a fresh 5 are different boxes but equal,
                    // so nothing is reported, while null against 5 is reported.
                    bool isEqual = object.ReferenceEquals(fieldValues[i], value);

                    if (!isEqual && fieldValues[i] != null && value != null)
                        isEqual |= fieldValues[i].Equals(value);

                    if (!isEqual)
                        collection.Add(new ChangedFieldInfo(ParentTableDescriptor, fd.Name, value, fieldValues[i]));

                    oldValues[i] = fieldValues[i];
                    //class var should hold updated values.
                    fieldValues[i] = value;
                }

                // An empty collection means nothing changed, and null means there was no cache to
                // compare.
                return collection;
            }

            return null;
        }

        /// <summary>
        /// Updates the values.
        /// </summary>
        public override void UpdateValues(IEnumerable changedFields)
        {
            if (fieldValues == null)
                return;

            foreach (ChangedFieldInfo changedField in changedFields)
            {
                if (changedField.HasValue)
                {
                    FieldDescriptor fd = ParentTableDescriptor.Fields[changedField.FieldIndex];
                    Type propertyType = fd.GetPropertyType();
                    // The raw values are stored first, so null and DBNull stay as given and only
                    // other values are converted to the field's property type.
                    oldValues[changedField.FieldIndex] = changedField.OldValue;
                    fieldValues[changedField.FieldIndex] = changedField.NewValue;

                    if (propertyType != null)
                    {
                        if (changedField.OldValue != null && !(changedField.OldValue is DBNull))
                            oldValues[changedField.FieldIndex] = Syncfusion.ComponentModel.NullableHelper.ChangeType(changedField.OldValue, propertyType);
                        if (changedField.NewValue != null && !(changedField.NewValue is DBNull))
                            fieldValues[changedField.FieldIndex] = Syncfusion.ComponentModel.NullableHelper.ChangeType(changedField.NewValue, propertyType);
                    }
                }
            }
        }
    }
}

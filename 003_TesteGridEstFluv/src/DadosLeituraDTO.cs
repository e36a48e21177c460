/*
 * Holds one date's set of readings for ten numbered groups, Est1 to Est10, each exposing the same
 * ten properties. Every nullable double is stored exactly as assigned and rounded to two decimals
 * only when it is read. The int and bool members pass through unchanged. The date is fixed by the
 * constructor and is read back only as formatted text. No member reads or writes another member's
 * field, so properties can be set in any order, and unset ones read as null, 0 or false.
 */
using System;

namespace TesteGridEstFluv
{
    /// <summary>
    /// Formatter-based serialization copies the private fields rather than the properties, so a
    /// serialized instance keeps full-precision values; the two-decimal rounding in the getters is
    /// not applied there.
    /// </summary>
    [Serializable]
    public class DadosLeituraDTO
    {
        /// <summary>
        /// This is the only constructor, so every instance is created with a date. All reading
        /// fields start at their type defaults: null for the double? fields, 0 for the int fields
        /// and false for the bool fields.
        /// </summary>
        public DadosLeituraDTO(DateTime data)
        {
            // The DateTime is stored whole, time of day included. Nothing in the class assigns
            // this field again, and Data drops the time when it formats the value.
            this.data = data;
        }

        #region Estacao 1

        /// <summary>
        /// There is no public getter for the DateTime itself, so callers only see the string
        /// produced by Data.
        /// </summary>
        private DateTime data;
        /// <summary>
        /// Gives a two-digit day, two-digit month and four-digit year. In a .NET custom format the
        /// '/' is replaced by the current culture's date separator, so the text can vary by
        /// culture. Compared as plain strings, the results order by day before month, not by
        /// calendar order.
        /// </summary>
        public string Data { get { return data.ToString("dd/MM/yyyy"); } }


        /// <summary>
        /// The backing fields hold the unrounded value. Null means either nothing was set or null
        /// was assigned; the getter cannot tell these apart.
        /// </summary>
        private double? nvlCotaConsolEst1;
        /// <summary>
        /// For a non-null value the getter returns Math.Round(value, 2), which rounds midpoints to
        /// even by default. For example, 1.125 reads as 1.12, 1.375 reads as 1.38 and 12.3456 reads
        /// as 12.35.
        /// </summary>
        public double? NvlCotaConsolEst1
        {
            get
            {
                // Only the returned value is rounded. The field keeps full precision, so reading
                // repeatedly never compounds rounding error.
                if (nvlCotaConsolEst1 != null) return Math.Round(nvlCotaConsolEst1.Value, 2);
                // This line is reached only when the field is null, so the getter returns null
                // here, never 0.
                return nvlCotaConsolEst1;
            }
            // The setter does not round. Assigning 4.5678 stores 4.5678, and a later read gives
            // 4.57. Copying a getter result into another instance discards the digits beyond the
            // second decimal.
            set { nvlCotaConsolEst1 = value; }
        }

        /// <summary>
        /// Uses the same store-full, round-on-read pattern as NvlCotaConsolEst1. Any double is
        /// accepted, including negatives, with no range check.
        /// </summary>
        private double? nvlCotaSCDHEst1;
        public double? NvlCotaSCDHEst1
        {
            get
            {
                // A value such as 0.004 is non-null and rounds to 0, so it reads as 0 rather than
                // null. Callers testing for "no value" must compare with null, not with 0.
                if (nvlCotaSCDHEst1 != null) return Math.Round(nvlCotaSCDHEst1.Value, 2);
                return nvlCotaSCDHEst1;
            }
            set { nvlCotaSCDHEst1 = value; }
        }

        /// <summary>
        /// This is a plain int, not nullable and never rounded. It defaults to 0, so an unset value
        /// looks the same as an explicit 0.
        /// </summary>
        private int nvlCotaSCDHRealceEst1;
        public int NvlCotaSCDHRealceEst1
        {
            get { return nvlCotaSCDHRealceEst1; }
            set { nvlCotaSCDHRealceEst1 = value; }
        }

        /// <summary>
        /// This field is independent of nvlCotaSCDHEst1. Setting one never changes the other, so
        /// both must be assigned separately when both are needed.
        /// </summary>
        private double? nvlCotaSCDHOriginalEst1;
        public double? NvlCotaSCDHOriginalEst1
        {
            get
            {
                // Rounds the same way as the other getters. For example, 99.999 reads as 100,
                // because rounding to two decimals can carry into the integer part.
                if (nvlCotaSCDHOriginalEst1 != null) return Math.Round(nvlCotaSCDHOriginalEst1.Value, 2);
                return nvlCotaSCDHOriginalEst1;
            }
            set { nvlCotaSCDHOriginalEst1 = value; }
        }

        /// <summary>
        /// This group is a separate nullable field with its own rounding on read. No other property
        /// derives it from the SCDH values.
        /// </summary>
        private double? valVazaoConsolEst1;
        public double? ValVazaoConsolEst1
        {
            get
            {
                // The rounding uses midpoint-to-even, so a negative value such as -1.125 reads as
                // -1.12. Negative values are not clamped or rejected.
                if (valVazaoConsolEst1 != null) return Math.Round(valVazaoConsolEst1.Value, 2);
                return valVazaoConsolEst1;
            }
            set { valVazaoConsolEst1 = value; }
        }

        /// <summary>
        /// Stored and read in the same way as NvlCotaSCDHEst1. The name groups it with the cota
        /// members, but nothing in the code links the two values.
        /// </summary>
        private double? valVazaoSCDHEst1;
        public double? ValVazaoSCDHEst1
        {
            get
            {
                if (valVazaoSCDHEst1 != null) return Math.Round(valVazaoSCDHEst1.Value, 2);
                return valVazaoSCDHEst1;
            }
            set { valVazaoSCDHEst1 = value; }
        }

        /// <summary>
        /// Same int rules as NvlCotaSCDHRealceEst1: no nullability, no rounding, no range check,
        /// and a default of 0.
        /// </summary>
        private int valVazaoSCDHRealceEst1;
        public int ValVazaoSCDHRealceEst1
        {
            get { return valVazaoSCDHRealceEst1; }
            set { valVazaoSCDHRealceEst1 = value; }
        }

        /// <summary>
        /// This field keeps its own copy and is not filled from ValVazaoSCDHEst1; it reads as null
        /// until it is assigned.
        /// </summary>
        private double? valVazaoSCDHOriginalEst1;
        public double? ValVazaoSCDHOriginalEst1
        {
            get
            {
                if (valVazaoSCDHOriginalEst1 != null) return Math.Round(valVazaoSCDHOriginalEst1.Value, 2);
                return valVazaoSCDHOriginalEst1;
            }
            set { valVazaoSCDHOriginalEst1 = value; }
        }
        /// <summary>
        /// A bool defaults to false, so an instance that was never flagged reads the same as one
        /// explicitly set to false.
        /// </summary>
        private bool flgCorrigidoEst1;
        public bool FlgCorrigidoEst1
        {
            get { return flgCorrigidoEst1; }
            set { flgCorrigidoEst1 = value; }
        }

        /// <summary>
        /// Follows the same nullable pattern. A value that already has two decimals, such as 2.5,
        /// reads back unchanged.
        /// </summary>
        private double? valPrecipitacaoMediaConsolEst1;
        public double? ValPrecipitacaoMediaConsolEst1
        {
            get
            {
                // Math.Round returns a double here, and the getter's double? return type converts
                // it implicitly. That conversion is why both branches can share one return type.
                if (valPrecipitacaoMediaConsolEst1 != null) return Math.Round(valPrecipitacaoMediaConsolEst1.Value, 2);
                return valPrecipitacaoMediaConsolEst1;
            }
            set { valPrecipitacaoMediaConsolEst1 = value; }
        }

        #endregion

        #region Estacao 2

        /// <summary>
        /// The Estacao 2 region repeats the Estacao 1 layout member for member. Any change to a
        /// type or to the rounding has to be made in all ten regions, or the groups will behave
        /// differently.
        /// </summary>
        private double? nvlCotaConsolEst2;
        public double? NvlCotaConsolEst2
        {
            get
            {
                // Same two-decimal rounding on read. For example, 3.14159 stored here reads as
                // 3.14, while the field still holds 3.14159.
                if (nvlCotaConsolEst2 != null) return Math.Round(nvlCotaConsolEst2.Value, 2);
                return nvlCotaConsolEst2;
            }
            set { nvlCotaConsolEst2 = value; }
        }

        private double? nvlCotaSCDHEst2;
        public double? NvlCotaSCDHEst2
        {
            get
            {
                if (nvlCotaSCDHEst2 != null) return Math.Round(nvlCotaSCDHEst2.Value, 2);
                return nvlCotaSCDHEst2;
            }
            set { nvlCotaSCDHEst2 = value; }
        }

        /// <summary>
        /// Same int rules as the Est1 Realce members: defaults to 0, is never rounded and accepts
        /// any int.
        /// </summary>
        private int nvlCotaSCDHRealceEst2;
        public int NvlCotaSCDHRealceEst2
        {
            get { return nvlCotaSCDHRealceEst2; }
            set { nvlCotaSCDHRealceEst2 = value; }
        }

        private double? nvlCotaSCDHOriginalEst2;
        public double? NvlCotaSCDHOriginalEst2
        {
            get
            {
                // This field is independent of nvlCotaSCDHEst2; assigning one does not copy the
                // value into the other.
                if (nvlCotaSCDHOriginalEst2 != null) return Math.Round(nvlCotaSCDHOriginalEst2.Value, 2);
                return nvlCotaSCDHOriginalEst2;
            }
            set { nvlCotaSCDHOriginalEst2 = value; }
        }

        private double? valVazaoConsolEst2;
        public double? ValVazaoConsolEst2
        {
            get
            {
                // A null field skips Math.Round entirely, so reading an unset value never throws.
                if (valVazaoConsolEst2 != null) return Math.Round(valVazaoConsolEst2.Value, 2);
                return valVazaoConsolEst2;
            }
            set { valVazaoConsolEst2 = value; }
        }

        private double? valVazaoSCDHEst2;
        public double? ValVazaoSCDHEst2
        {
            get
            {
                if (valVazaoSCDHEst2 != null) return Math.Round(valVazaoSCDHEst2.Value, 2);
                return valVazaoSCDHEst2;
            }
            set { valVazaoSCDHEst2 = value; }
        }

        /// <summary>
        /// Like the other Realce members, this int is stored and returned as is.
        /// </summary>
        private int valVazaoSCDHRealceEst2;
        public int ValVazaoSCDHRealceEst2
        {
            get { return valVazaoSCDHRealceEst2; }
            set { valVazaoSCDHRealceEst2 = value; }
        }

        private double? valVazaoSCDHOriginalEst2;
        public double? ValVazaoSCDHOriginalEst2
        {
            get
            {
                if (valVazaoSCDHOriginalEst2 != null) return Math.Round(valVazaoSCDHOriginalEst2.Value, 2);
                return valVazaoSCDHOriginalEst2;
            }
            set { valVazaoSCDHOriginalEst2 = value; }
        }
        /// <summary>
        /// Defaults to false, and nothing in the class sets it from the other Est2 values.
        /// </summary>
        private bool flgCorrigidoEst2;
        public bool FlgCorrigidoEst2
        {
            get { return flgCorrigidoEst2; }
            set { flgCorrigidoEst2 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst2;
        public double? ValPrecipitacaoMediaConsolEst2
        {
            get
            {
                // A value of 0.125 reads as 0.12 because of midpoint-to-even rounding, not 0.13 as
                // away-from-zero rounding would give.
                if (valPrecipitacaoMediaConsolEst2 != null) return Math.Round(valPrecipitacaoMediaConsolEst2.Value, 2);
                return valPrecipitacaoMediaConsolEst2;
            }
            set { valPrecipitacaoMediaConsolEst2 = value; }
        }

        #endregion

        #region Estacao 3

        /// <summary>
        /// The Estacao 3 region has the same ten members as the earlier regions, each backed by its
        /// own private field.
        /// </summary>
        private double? nvlCotaConsolEst3;
        public double? NvlCotaConsolEst3
        {
            get
            {
                // Stores the value exactly and rounds only on read. For example, 7.006 reads as
                // 7.01.
                if (nvlCotaConsolEst3 != null) return Math.Round(nvlCotaConsolEst3.Value, 2);
                return nvlCotaConsolEst3;
            }
            set { nvlCotaConsolEst3 = value; }
        }

        private double? nvlCotaSCDHEst3;
        public double? NvlCotaSCDHEst3
        {
            get
            {
                if (nvlCotaSCDHEst3 != null) return Math.Round(nvlCotaSCDHEst3.Value, 2);
                return nvlCotaSCDHEst3;
            }
            set { nvlCotaSCDHEst3 = value; }
        }

        /// <summary>
        /// Stays 0 until assigned, and no other member reads it.
        /// </summary>
        private int nvlCotaSCDHRealceEst3;
        public int NvlCotaSCDHRealceEst3
        {
            get { return nvlCotaSCDHRealceEst3; }
            set { nvlCotaSCDHRealceEst3 = value; }
        }

        private double? nvlCotaSCDHOriginalEst3;
        public double? NvlCotaSCDHOriginalEst3
        {
            get
            {
                // The original value is kept apart from nvlCotaSCDHEst3. After either one is
                // changed, the two can differ.
                if (nvlCotaSCDHOriginalEst3 != null) return Math.Round(nvlCotaSCDHOriginalEst3.Value, 2);
                return nvlCotaSCDHOriginalEst3;
            }
            set { nvlCotaSCDHOriginalEst3 = value; }
        }

        private double? valVazaoConsolEst3;
        public double? ValVazaoConsolEst3
        {
            get
            {
                if (valVazaoConsolEst3 != null) return Math.Round(valVazaoConsolEst3.Value, 2);
                return valVazaoConsolEst3;
            }
            set { valVazaoConsolEst3 = value; }
        }

        private double? valVazaoSCDHEst3;
        public double? ValVazaoSCDHEst3
        {
            get
            {
                // Uses the same null check, then rounding, as the other double getters. The field
                // itself is never modified by a read.
                if (valVazaoSCDHEst3 != null) return Math.Round(valVazaoSCDHEst3.Value, 2);
                return valVazaoSCDHEst3;
            }
            set { valVazaoSCDHEst3 = value; }
        }

        private int valVazaoSCDHRealceEst3;
        public int ValVazaoSCDHRealceEst3
        {
            get { return valVazaoSCDHRealceEst3; }
            set { valVazaoSCDHRealceEst3 = value; }
        }

        private double? valVazaoSCDHOriginalEst3;
        public double? ValVazaoSCDHOriginalEst3
        {
            get
            {
                if (valVazaoSCDHOriginalEst3 != null) return Math.Round(valVazaoSCDHOriginalEst3.Value, 2);
                return valVazaoSCDHOriginalEst3;
            }
            set { valVazaoSCDHOriginalEst3 = value; }
        }
        /// <summary>
        /// Independent bool. Setting it does not touch any Est3 numeric value.
        /// </summary>
        private bool flgCorrigidoEst3;
        public bool FlgCorrigidoEst3
        {
            get { return flgCorrigidoEst3; }
            set { flgCorrigidoEst3 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst3;
        public double? ValPrecipitacaoMediaConsolEst3
        {
            get
            {
                // For example, 0.999 reads as 1, so a display of this property can show a whole
                // number even when the stored value is not.
                if (valPrecipitacaoMediaConsolEst3 != null) return Math.Round(valPrecipitacaoMediaConsolEst3.Value, 2);
                return valPrecipitacaoMediaConsolEst3;
            }
            set { valPrecipitacaoMediaConsolEst3 = value; }
        }

        #endregion

        #region Estacao 4

        /// <summary>
        /// The Estacao 4 region mirrors the others: nullable doubles are rounded on read, while
        /// ints and bools pass through.
        /// </summary>
        private double? nvlCotaConsolEst4;
        public double? NvlCotaConsolEst4
        {
            get
            {
                // For example, 15.555 stored here reads as 15.56 or 15.55 depending on its binary
                // representation, because 15.555 is not exact in double. Only exact midpoints,
                // such as 15.125, follow the to-even rule predictably: 15.125 reads as 15.12.
                if (nvlCotaConsolEst4 != null) return Math.Round(nvlCotaConsolEst4.Value, 2);
                return nvlCotaConsolEst4;
            }
            set { nvlCotaConsolEst4 = value; }
        }

        private double? nvlCotaSCDHEst4;
        public double? NvlCotaSCDHEst4
        {
            get
            {
                if (nvlCotaSCDHEst4 != null) return Math.Round(nvlCotaSCDHEst4.Value, 2);
                return nvlCotaSCDHEst4;
            }
            set { nvlCotaSCDHEst4 = value; }
        }

        /// <summary>
        /// Plain int with a default of 0, the same as the other Realce members.
        /// </summary>
        private int nvlCotaSCDHRealceEst4;
        public int NvlCotaSCDHRealceEst4
        {
            get { return nvlCotaSCDHRealceEst4; }
            set { nvlCotaSCDHRealceEst4 = value; }
        }

        private double? nvlCotaSCDHOriginalEst4;
        public double? NvlCotaSCDHOriginalEst4
        {
            get
            {
                // This is a separate field from nvlCotaSCDHEst4 and is not synchronized with it.
                if (nvlCotaSCDHOriginalEst4 != null) return Math.Round(nvlCotaSCDHOriginalEst4.Value, 2);
                return nvlCotaSCDHOriginalEst4;
            }
            set { nvlCotaSCDHOriginalEst4 = value; }
        }

        private double? valVazaoConsolEst4;
        public double? ValVazaoConsolEst4
        {
            get
            {
                if (valVazaoConsolEst4 != null) return Math.Round(valVazaoConsolEst4.Value, 2);
                return valVazaoConsolEst4;
            }
            set { valVazaoConsolEst4 = value; }
        }

        private double? valVazaoSCDHEst4;
        public double? ValVazaoSCDHEst4
        {
            get
            {
                // Returns null for an unset value and the rounded value otherwise; it never
                // substitutes 0.
                if (valVazaoSCDHEst4 != null) return Math.Round(valVazaoSCDHEst4.Value, 2);
                return valVazaoSCDHEst4;
            }
            set { valVazaoSCDHEst4 = value; }
        }

        private int valVazaoSCDHRealceEst4;
        public int ValVazaoSCDHRealceEst4
        {
            get { return valVazaoSCDHRealceEst4; }
            set { valVazaoSCDHRealceEst4 = value; }
        }

        private double? valVazaoSCDHOriginalEst4;
        public double? ValVazaoSCDHOriginalEst4
        {
            get
            {
                if (valVazaoSCDHOriginalEst4 != null) return Math.Round(valVazaoSCDHOriginalEst4.Value, 2);
                return valVazaoSCDHOriginalEst4;
            }
            set { valVazaoSCDHOriginalEst4 = value; }
        }
        /// <summary>
        /// Defaults to false; no code here sets it automatically.
        /// </summary>
        private bool flgCorrigidoEst4;
        public bool FlgCorrigidoEst4
        {
            get { return flgCorrigidoEst4; }
            set { flgCorrigidoEst4 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst4;
        public double? ValPrecipitacaoMediaConsolEst4
        {
            get
            {
                // Rounds on read. For example, -0.004 reads as 0 after rounding, even though the
                // stored value is below zero.
                if (valPrecipitacaoMediaConsolEst4 != null) return Math.Round(valPrecipitacaoMediaConsolEst4.Value, 2);
                return valPrecipitacaoMediaConsolEst4;
            }
            set { valPrecipitacaoMediaConsolEst4 = value; }
        }

        #endregion

        #region Estacao 5

        /// <summary>
        /// The Estacao 5 region follows the identical pattern. Its members share no state with
        /// other regions.
        /// </summary>
        private double? nvlCotaConsolEst5;
        public double? NvlCotaConsolEst5
        {
            get
            {
                // Reads as the stored value rounded to two decimals. For example, 250.0 reads as
                // 250.
                if (nvlCotaConsolEst5 != null) return Math.Round(nvlCotaConsolEst5.Value, 2);
                return nvlCotaConsolEst5;
            }
            set { nvlCotaConsolEst5 = value; }
        }

        private double? nvlCotaSCDHEst5;
        public double? NvlCotaSCDHEst5
        {
            get
            {
                if (nvlCotaSCDHEst5 != null) return Math.Round(nvlCotaSCDHEst5.Value, 2);
                return nvlCotaSCDHEst5;
            }
            set { nvlCotaSCDHEst5 = value; }
        }

        /// <summary>
        /// Same int rules as the other Realce members.
        /// </summary>
        private int nvlCotaSCDHRealceEst5;
        public int NvlCotaSCDHRealceEst5
        {
            get { return nvlCotaSCDHRealceEst5; }
            set { nvlCotaSCDHRealceEst5 = value; }
        }

        private double? nvlCotaSCDHOriginalEst5;
        public double? NvlCotaSCDHOriginalEst5
        {
            get
            {
                // Kept independent of nvlCotaSCDHEst5, so both must be assigned when both are
                // needed.
                if (nvlCotaSCDHOriginalEst5 != null) return Math.Round(nvlCotaSCDHOriginalEst5.Value, 2);
                return nvlCotaSCDHOriginalEst5;
            }
            set { nvlCotaSCDHOriginalEst5 = value; }
        }

        private double? valVazaoConsolEst5;
        public double? ValVazaoConsolEst5
        {
            get
            {
                if (valVazaoConsolEst5 != null) return Math.Round(valVazaoConsolEst5.Value, 2);
                return valVazaoConsolEst5;
            }
            set { valVazaoConsolEst5 = value; }
        }

        private double? valVazaoSCDHEst5;
        public double? ValVazaoSCDHEst5
        {
            get
            {
                // A null field returns null, and a non-null field returns its two-decimal
                // rounding.
                if (valVazaoSCDHEst5 != null) return Math.Round(valVazaoSCDHEst5.Value, 2);
                return valVazaoSCDHEst5;
            }
            set { valVazaoSCDHEst5 = value; }
        }

        private int valVazaoSCDHRealceEst5;
        public int ValVazaoSCDHRealceEst5
        {
            get { return valVazaoSCDHRealceEst5; }
            set { valVazaoSCDHRealceEst5 = value; }
        }

        private double? valVazaoSCDHOriginalEst5;
        public double? ValVazaoSCDHOriginalEst5
        {
            get
            {
                if (valVazaoSCDHOriginalEst5 != null) return Math.Round(valVazaoSCDHOriginalEst5.Value, 2);
                return valVazaoSCDHOriginalEst5;
            }
            set { valVazaoSCDHOriginalEst5 = value; }
        }
        /// <summary>
        /// Independent bool with a default of false.
        /// </summary>
        private bool flgCorrigidoEst5;
        public bool FlgCorrigidoEst5
        {
            get { return flgCorrigidoEst5; }
            set { flgCorrigidoEst5 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst5;
        public double? ValPrecipitacaoMediaConsolEst5
        {
            get
            {
                // For example, 12.3449 reads as 12.34. Rounding is applied once, directly to two
                // decimals, not digit by digit.
                if (valPrecipitacaoMediaConsolEst5 != null) return Math.Round(valPrecipitacaoMediaConsolEst5.Value, 2);
                return valPrecipitacaoMediaConsolEst5;
            }
            set { valPrecipitacaoMediaConsolEst5 = value; }
        }

        #endregion

        #region Estacao 6

        /// <summary>
        /// The Estacao 6 region repeats the same ten members, each with its own backing field.
        /// </summary>
        private double? nvlCotaConsolEst6;
        public double? NvlCotaConsolEst6
        {
            get
            {
                // Same round-on-read behaviour. For example, 8.125 reads as 8.12 under
                // midpoint-to-even rounding.
                if (nvlCotaConsolEst6 != null) return Math.Round(nvlCotaConsolEst6.Value, 2);
                return nvlCotaConsolEst6;
            }
            set { nvlCotaConsolEst6 = value; }
        }

        private double? nvlCotaSCDHEst6;
        public double? NvlCotaSCDHEst6
        {
            get
            {
                if (nvlCotaSCDHEst6 != null) return Math.Round(nvlCotaSCDHEst6.Value, 2);
                return nvlCotaSCDHEst6;
            }
            set { nvlCotaSCDHEst6 = value; }
        }

        /// <summary>
        /// Int with a default of 0, stored and returned unchanged.
        /// </summary>
        private int nvlCotaSCDHRealceEst6;
        public int NvlCotaSCDHRealceEst6
        {
            get { return nvlCotaSCDHRealceEst6; }
            set { nvlCotaSCDHRealceEst6 = value; }
        }

        private double? nvlCotaSCDHOriginalEst6;
        public double? NvlCotaSCDHOriginalEst6
        {
            get
            {
                // This field is not linked to nvlCotaSCDHEst6, so changing that value leaves this
                // one as it was.
                if (nvlCotaSCDHOriginalEst6 != null) return Math.Round(nvlCotaSCDHOriginalEst6.Value, 2);
                return nvlCotaSCDHOriginalEst6;
            }
            set { nvlCotaSCDHOriginalEst6 = value; }
        }

        private double? valVazaoConsolEst6;
        public double? ValVazaoConsolEst6
        {
            get
            {
                if (valVazaoConsolEst6 != null) return Math.Round(valVazaoConsolEst6.Value, 2);
                return valVazaoConsolEst6;
            }
            set { valVazaoConsolEst6 = value; }
        }

        private double? valVazaoSCDHEst6;
        public double? ValVazaoSCDHEst6
        {
            get
            {
                // The getter never writes back to the field, so the stored precision survives any
                // number of reads.
                if (valVazaoSCDHEst6 != null) return Math.Round(valVazaoSCDHEst6.Value, 2);
                return valVazaoSCDHEst6;
            }
            set { valVazaoSCDHEst6 = value; }
        }

        private int valVazaoSCDHRealceEst6;
        public int ValVazaoSCDHRealceEst6
        {
            get { return valVazaoSCDHRealceEst6; }
            set { valVazaoSCDHRealceEst6 = value; }
        }

        private double? valVazaoSCDHOriginalEst6;
        public double? ValVazaoSCDHOriginalEst6
        {
            get
            {
                if (valVazaoSCDHOriginalEst6 != null) return Math.Round(valVazaoSCDHOriginalEst6.Value, 2);
                return valVazaoSCDHOriginalEst6;
            }
            set { valVazaoSCDHOriginalEst6 = value; }
        }
        /// <summary>
        /// Defaults to false and is independent of the Est6 numbers.
        /// </summary>
        private bool flgCorrigidoEst6;
        public bool FlgCorrigidoEst6
        {
            get { return flgCorrigidoEst6; }
            set { flgCorrigidoEst6 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst6;
        public double? ValPrecipitacaoMediaConsolEst6
        {
            get
            {
                // An unset value reads as null. A set value of 0 reads as 0, so the two states
                // stay distinguishable here, unlike the int members.
                if (valPrecipitacaoMediaConsolEst6 != null) return Math.Round(valPrecipitacaoMediaConsolEst6.Value, 2);
                return valPrecipitacaoMediaConsolEst6;
            }
            set { valPrecipitacaoMediaConsolEst6 = value; }
        }

        #endregion

        #region Estacao 7

        /// <summary>
        /// The Estacao 7 region has the same layout as the others.
        /// </summary>
        private double? nvlCotaConsolEst7;
        public double? NvlCotaConsolEst7
        {
            get
            {
                // Rounds on read. For example, 1.375 reads as 1.38, because the midpoint rounds
                // toward the even digit 8.
                if (nvlCotaConsolEst7 != null) return Math.Round(nvlCotaConsolEst7.Value, 2);
                return nvlCotaConsolEst7;
            }
            set { nvlCotaConsolEst7 = value; }
        }

        private double? nvlCotaSCDHEst7;
        public double? NvlCotaSCDHEst7
        {
            get
            {
                if (nvlCotaSCDHEst7 != null) return Math.Round(nvlCotaSCDHEst7.Value, 2);
                return nvlCotaSCDHEst7;
            }
            set { nvlCotaSCDHEst7 = value; }
        }

        /// <summary>
        /// Int with no rounding and a default of 0.
        /// </summary>
        private int nvlCotaSCDHRealceEst7;
        public int NvlCotaSCDHRealceEst7
        {
            get { return nvlCotaSCDHRealceEst7; }
            set { nvlCotaSCDHRealceEst7 = value; }
        }

        private double? nvlCotaSCDHOriginalEst7;
        public double? NvlCotaSCDHOriginalEst7
        {
            get
            {
                // This field is independent of nvlCotaSCDHEst7.
                if (nvlCotaSCDHOriginalEst7 != null) return Math.Round(nvlCotaSCDHOriginalEst7.Value, 2);
                return nvlCotaSCDHOriginalEst7;
            }
            set { nvlCotaSCDHOriginalEst7 = value; }
        }

        private double? valVazaoConsolEst7;
        public double? ValVazaoConsolEst7
        {
            get
            {
                if (valVazaoConsolEst7 != null) return Math.Round(valVazaoConsolEst7.Value, 2);
                return valVazaoConsolEst7;
            }
            set { valVazaoConsolEst7 = value; }
        }

        private double? valVazaoSCDHEst7;
        public double? ValVazaoSCDHEst7
        {
            get
            {
                // The same null check and two-decimal rounding as the other double getters.
                if (valVazaoSCDHEst7 != null) return Math.Round(valVazaoSCDHEst7.Value, 2);
                return valVazaoSCDHEst7;
            }
            set { valVazaoSCDHEst7 = value; }
        }

        private int valVazaoSCDHRealceEst7;
        public int ValVazaoSCDHRealceEst7
        {
            get { return valVazaoSCDHRealceEst7; }
            set { valVazaoSCDHRealceEst7 = value; }
        }

        private double? valVazaoSCDHOriginalEst7;
        public double? ValVazaoSCDHOriginalEst7
        {
            get
            {
                if (valVazaoSCDHOriginalEst7 != null) return Math.Round(valVazaoSCDHOriginalEst7.Value, 2);
                return valVazaoSCDHOriginalEst7;
            }
            set { valVazaoSCDHOriginalEst7 = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool flgCorrigidoEst7;
        public bool FlgCorrigidoEst7
        {
            get { return flgCorrigidoEst7; }
            set { flgCorrigidoEst7 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst7;
        public double? ValPrecipitacaoMediaConsolEst7
        {
            get
            {
                // For example, 45.6789 reads as 45.68 while the field keeps 45.6789.
                if (valPrecipitacaoMediaConsolEst7 != null) return Math.Round(valPrecipitacaoMediaConsolEst7.Value, 2);
                return valPrecipitacaoMediaConsolEst7;
            }
            set { valPrecipitacaoMediaConsolEst7 = value; }
        }

        #endregion

        #region Estacao 8

        /// <summary>
        /// The Estacao 8 region uses the same member set and rules as the earlier regions.
        /// </summary>
        private double? nvlCotaConsolEst8;
        public double? NvlCotaConsolEst8
        {
            get
            {
                // Rounds on read. For example, 0.375 reads as 0.38, following midpoint-to-even
                // rounding.
                if (nvlCotaConsolEst8 != null) return Math.Round(nvlCotaConsolEst8.Value, 2);
                return nvlCotaConsolEst8;
            }
            set { nvlCotaConsolEst8 = value; }
        }

        private double? nvlCotaSCDHEst8;
        public double? NvlCotaSCDHEst8
        {
            get
            {
                if (nvlCotaSCDHEst8 != null) return Math.Round(nvlCotaSCDHEst8.Value, 2);
                return nvlCotaSCDHEst8;
            }
            set { nvlCotaSCDHEst8 = value; }
        }

        /// <summary>
        /// Int with a default of 0; every int value is accepted as is.
        /// </summary>
        private int nvlCotaSCDHRealceEst8;
        public int NvlCotaSCDHRealceEst8
        {
            get { return nvlCotaSCDHRealceEst8; }
            set { nvlCotaSCDHRealceEst8 = value; }
        }

        private double? nvlCotaSCDHOriginalEst8;
        public double? NvlCotaSCDHOriginalEst8
        {
            get
            {
                // This field is not derived from nvlCotaSCDHEst8; it keeps whatever was last
                // assigned to it.
                if (nvlCotaSCDHOriginalEst8 != null) return Math.Round(nvlCotaSCDHOriginalEst8.Value, 2);
                return nvlCotaSCDHOriginalEst8;
            }
            set { nvlCotaSCDHOriginalEst8 = value; }
        }

        private double? valVazaoConsolEst8;
        public double? ValVazaoConsolEst8
        {
            get
            {
                if (valVazaoConsolEst8 != null) return Math.Round(valVazaoConsolEst8.Value, 2);
                return valVazaoConsolEst8;
            }
            set { valVazaoConsolEst8 = value; }
        }

        private double? valVazaoSCDHEst8;
        public double? ValVazaoSCDHEst8
        {
            get
            {
                // An unset value reads as null; a set value is rounded to two decimals.
                if (valVazaoSCDHEst8 != null) return Math.Round(valVazaoSCDHEst8.Value, 2);
                return valVazaoSCDHEst8;
            }
            set { valVazaoSCDHEst8 = value; }
        }

        private int valVazaoSCDHRealceEst8;
        public int ValVazaoSCDHRealceEst8
        {
            get { return valVazaoSCDHRealceEst8; }
            set { valVazaoSCDHRealceEst8 = value; }
        }

        private double? valVazaoSCDHOriginalEst8;
        public double? ValVazaoSCDHOriginalEst8
        {
            get
            {
                if (valVazaoSCDHOriginalEst8 != null) return Math.Round(valVazaoSCDHOriginalEst8.Value, 2);
                return valVazaoSCDHOriginalEst8;
            }
            set { valVazaoSCDHOriginalEst8 = value; }
        }

        /// <summary>
        /// Defaults to false, with no link to the Est8 values.
        /// </summary>
        private bool flgCorrigidoEst8;
        public bool FlgCorrigidoEst8
        {
            get { return flgCorrigidoEst8; }
            set { flgCorrigidoEst8 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst8;
        public double? ValPrecipitacaoMediaConsolEst8
        {
            get
            {
                // For example, 5.001 reads as 5, so a small fraction below the second decimal
                // disappears on read.
                if (valPrecipitacaoMediaConsolEst8 != null) return Math.Round(valPrecipitacaoMediaConsolEst8.Value, 2);
                return valPrecipitacaoMediaConsolEst8;
            }
            set { valPrecipitacaoMediaConsolEst8 = value; }
        }

        #endregion

        #region Estacao 9

        /// <summary>
        /// The Estacao 9 region repeats the same ten members.
        /// </summary>
        private double? nvlCotaConsolEst9;
        public double? NvlCotaConsolEst9
        {
            get
            {
                // Rounds on read. For example, 2.625 reads as 2.62, because 2.625 is an exact
                // midpoint and rounds to the even digit.
                if (nvlCotaConsolEst9 != null) return Math.Round(nvlCotaConsolEst9.Value, 2);
                return nvlCotaConsolEst9;
            }
            set { nvlCotaConsolEst9 = value; }
        }

        private double? nvlCotaSCDHEst9;
        public double? NvlCotaSCDHEst9
        {
            get
            {
                if (nvlCotaSCDHEst9 != null) return Math.Round(nvlCotaSCDHEst9.Value, 2);
                return nvlCotaSCDHEst9;
            }
            set { nvlCotaSCDHEst9 = value; }
        }

        /// <summary>
        /// Int that defaults to 0 and is not rounded.
        /// </summary>
        private int nvlCotaSCDHRealceEst9;
        public int NvlCotaSCDHRealceEst9
        {
            get { return nvlCotaSCDHRealceEst9; }
            set { nvlCotaSCDHRealceEst9 = value; }
        }

        private double? nvlCotaSCDHOriginalEst9;
        public double? NvlCotaSCDHOriginalEst9
        {
            get
            {
                // Kept separately from nvlCotaSCDHEst9 and not synchronized with it.
                if (nvlCotaSCDHOriginalEst9 != null) return Math.Round(nvlCotaSCDHOriginalEst9.Value, 2);
                return nvlCotaSCDHOriginalEst9;
            }
            set { nvlCotaSCDHOriginalEst9 = value; }
        }

        private double? valVazaoConsolEst9;
        public double? ValVazaoConsolEst9
        {
            get
            {
                if (valVazaoConsolEst9 != null) return Math.Round(valVazaoConsolEst9.Value, 2);
                return valVazaoConsolEst9;
            }
            set { valVazaoConsolEst9 = value; }
        }

        private double? valVazaoSCDHEst9;
        public double? ValVazaoSCDHEst9
        {
            get
            {
                // The same null-then-round logic as every other double getter.
                if (valVazaoSCDHEst9 != null) return Math.Round(valVazaoSCDHEst9.Value, 2);
                return valVazaoSCDHEst9;
            }
            set { valVazaoSCDHEst9 = value; }
        }

        private int valVazaoSCDHRealceEst9;
        public int ValVazaoSCDHRealceEst9
        {
            get { return valVazaoSCDHRealceEst9; }
            set { valVazaoSCDHRealceEst9 = value; }
        }

        private double? valVazaoSCDHOriginalEst9;
        public double? ValVazaoSCDHOriginalEst9
        {
            get
            {
                if (valVazaoSCDHOriginalEst9 != null) return Math.Round(valVazaoSCDHOriginalEst9.Value, 2);
                return valVazaoSCDHOriginalEst9;
            }
            set { valVazaoSCDHOriginalEst9 = value; }
        }

        /// <summary>
        /// Independent bool that defaults to false.
        /// </summary>
        private bool flgCorrigidoEst9;
        public bool FlgCorrigidoEst9
        {
            get { return flgCorrigidoEst9; }
            set { flgCorrigidoEst9 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst9;
        public double? ValPrecipitacaoMediaConsolEst9
        {
            get
            {
                // For example, 19.994 reads as 19.99, and 19.996 reads as 20.
                if (valPrecipitacaoMediaConsolEst9 != null) return Math.Round(valPrecipitacaoMediaConsolEst9.Value, 2);
                return valPrecipitacaoMediaConsolEst9;
            }
            set { valPrecipitacaoMediaConsolEst9 = value; }
        }

        #endregion

        #region Estacao 10

        /// <summary>
        /// The Estacao 10 region is the last and has the same layout, so it brings the total to ten
        /// regions with ten properties each.
        /// </summary>
        private double? nvlCotaConsolEst10;
        public double? NvlCotaConsolEst10
        {
            get
            {
                // Rounds on read. For example, 4.875 reads as 4.88, because the midpoint goes to
                // the even digit 8.
                if (nvlCotaConsolEst10 != null) return Math.Round(nvlCotaConsolEst10.Value, 2);
                return nvlCotaConsolEst10;
            }
            set { nvlCotaConsolEst10 = value; }
        }

        private double? nvlCotaSCDHEst10;
        public double? NvlCotaSCDHEst10
        {
            get
            {
                if (nvlCotaSCDHEst10 != null) return Math.Round(nvlCotaSCDHEst10.Value, 2);
                return nvlCotaSCDHEst10;
            }
            set { nvlCotaSCDHEst10 = value; }
        }

        /// <summary>
        /// Int with a default of 0, the same as the other Realce members.
        /// </summary>
        private int nvlCotaSCDHRealceEst10;
        public int NvlCotaSCDHRealceEst10
        {
            get { return nvlCotaSCDHRealceEst10; }
            set { nvlCotaSCDHRealceEst10 = value; }
        }

        private double? nvlCotaSCDHOriginalEst10;
        public double? NvlCotaSCDHOriginalEst10
        {
            get
            {
                // This field is independent of nvlCotaSCDHEst10.
                if (nvlCotaSCDHOriginalEst10 != null) return Math.Round(nvlCotaSCDHOriginalEst10.Value, 2);
                return nvlCotaSCDHOriginalEst10;
            }
            set { nvlCotaSCDHOriginalEst10 = value; }
        }

        private double? valVazaoConsolEst10;
        public double? ValVazaoConsolEst10
        {
            get
            {
                if (valVazaoConsolEst10 != null) return Math.Round(valVazaoConsolEst10.Value, 2);
                return valVazaoConsolEst10;
            }
            set { valVazaoConsolEst10 = value; }
        }

        private double? valVazaoSCDHEst10;
        public double? ValVazaoSCDHEst10
        {
            get
            {
                // Returns null when unset, otherwise the value rounded to two decimals.
                if (valVazaoSCDHEst10 != null) return Math.Round(valVazaoSCDHEst10.Value, 2);
                return valVazaoSCDHEst10;
            }
            set { valVazaoSCDHEst10 = value; }
        }

        private int valVazaoSCDHRealceEst10;
        public int ValVazaoSCDHRealceEst10
        {
            get { return valVazaoSCDHRealceEst10; }
            set { valVazaoSCDHRealceEst10 = value; }
        }

        private double? valVazaoSCDHOriginalEst10;
        public double? ValVazaoSCDHOriginalEst10
        {
            get
            {
                if (valVazaoSCDHOriginalEst10 != null) return Math.Round(valVazaoSCDHOriginalEst10.Value, 2);
                return valVazaoSCDHOriginalEst10;
            }
            set { valVazaoSCDHOriginalEst10 = value; }
        }

        /// <summary>
        /// Defaults to false and is not set by any other member.
        /// </summary>
        private bool flgCorrigidoEst10;
        public bool FlgCorrigidoEst10
        {
            get { return flgCorrigidoEst10; }
            set { flgCorrigidoEst10 = value; }
        }

        private double? valPrecipitacaoMediaConsolEst10;
        public double? ValPrecipitacaoMediaConsolEst10
        {
            get
            {
                // For example, 33.335 may read as 33.33 or 33.34 depending on its binary value,
                // while an exact midpoint such as 33.125 reads as 33.12.
                if (valPrecipitacaoMediaConsolEst10 != null) return Math.Round(valPrecipitacaoMediaConsolEst10.Value, 2);
                return valPrecipitacaoMediaConsolEst10;
            }
            set { valPrecipitacaoMediaConsolEst10 = value; }
        }

        #endregion
    }
}

// Stand-in for the grid library's small per-cell option objects (Syncfusion.Windows.Forms.Grid):
// GridCheckBoxCellInfo, GridCellValidateValueInfo, the numeric up-down and mask-edit options, and the
// GridHorizontalAlignment / GridVerticalAlignment enums.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridHorizontalAlignment
	{
		Left,
		Center,
		Right
	}

	public enum GridVerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}

	/// <summary>The texts a check box cell shows as checked / unchecked.</summary>
	[Serializable]
	public sealed class GridCheckBoxCellInfo
	{
		internal static readonly GridCheckBoxCellInfo Default = new GridCheckBoxCellInfo("True", "False");

		private readonly string checkedValue;
		private readonly string uncheckedValue;

		public GridCheckBoxCellInfo(string checkedValue, string uncheckedValue)
		{
			this.checkedValue = checkedValue;
			this.uncheckedValue = uncheckedValue;
		}

		public string CheckedValue { get { return checkedValue; } }
		public string UncheckedValue { get { return uncheckedValue; } }
	}

	/// <summary>A validation rule for typed-in cell text: a number may be required, within Minimum..Maximum (NaN = no bound).</summary>
	[Serializable]
	public sealed class GridCellValidateValueInfo
	{
		private readonly bool numberRequired;
		private readonly double minimum;
		private readonly double maximum;
		private readonly string errorMessage;

		public GridCellValidateValueInfo(bool numberRequired, double minimum, double maximum, string errorMessage)
		{
			this.numberRequired = numberRequired;
			this.minimum = minimum;
			this.maximum = maximum;
			this.errorMessage = errorMessage;
		}

		public bool NumberRequired { get { return numberRequired; } }
		public double Minimum { get { return minimum; } }
		public double Maximum { get { return maximum; } }
		public string ErrorMessage { get { return errorMessage; } }
	}

	/// <summary>Range and step of a numeric up-down cell.</summary>
	[Serializable]
	public sealed class GridNumericUpDownCellInfo
	{
		internal static readonly GridNumericUpDownCellInfo Default = new GridNumericUpDownCellInfo(0, 100, 1);

		private readonly double minimum, maximum, step;

		public GridNumericUpDownCellInfo(double minimum, double maximum, double step)
		{
			this.minimum = minimum;
			this.maximum = maximum;
			this.step = step;
		}

		public double Minimum { get { return minimum; } }
		public double Maximum { get { return maximum; } }
		public double Step { get { return step; } }
	}

	/// <summary>The input mask of a mask-edit cell.</summary>
	[Serializable]
	public sealed class GridMaskEditInfo
	{
		internal static readonly GridMaskEditInfo Default = new GridMaskEditInfo("");

		private readonly string mask;

		public GridMaskEditInfo(string mask)
		{
			this.mask = mask;
		}

		public string Mask { get { return mask; } }
	}
}

#region Using directives

using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Syncfusion.Styles;
#endregion

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
#if !GRIDVISIBLE
	[ Syncfusion.Documentation.DocumentationExcludeAttribute ]
#endif
    public class GridPropertyTypeDefaultStyleInfoIdentity : StyleInfoIdentityBase
    {
		#region OwnerCollection information
        GridPropertyTypeDefaultStyle owner;
        // Only valid for complete grid changes
		int version;

        #region Owner Definition
        public GridPropertyTypeDefaultStyle Owner
        {
            get { return owner; }
            set{ owner = value; }
        }
		#endregion

		public override void Dispose ()
		{
			// clear the cached value of base styles

			cachedBaseStyles = null;

			// continue with disposing
			
			base.Dispose ();
		}
		#endregion

		#region Constructor
		public GridPropertyTypeDefaultStyleInfoIdentity ( GridPropertyTypeDefaultStyle owner )
		{
			this.owner = owner;
		}
		#endregion
		
		// Value in a type that applies for all cells in a column of propertytype GridPropertyTypeDefaultStyle.
		// If more than one GridPropertyTypeDefaultStyle has been registered in a collection for GridPropertyTypeDefaultStyle, 
		// then then the last one inserted last counts.

		[ Syncfusion.Documentation.DocumentationExcludeAttribute ]
		public GridTableCellType tableCellType	= GridTableCellType.AnyRecordFieldCell;

		// Optimization - reference to the value returned by GetBaseStyles.
		Syncfusion.Styles.IStyleInfo[] cachedBaseStyles;

		public override Syncfusion.Styles.IStyleInfo[] GetBaseStyles(Syncfusion.Styles.IStyleInfo thisStyleInfo)
		{
			GridEngine engine = this.owner.Collection.engine;
			if (engine == null)
				return cachedBaseStyles;

			if (cachedBaseStyles == null || version != engine.Version)
			{
				ArrayList bases = new ArrayList();

				if (engine != null)
				{
					if (engine.Appearance.IsModifiedStyle(tableCellType))
					{
						bases.Add(engine.Appearance.GetStyle(tableCellType));
					}

					foreach(GridTableCellStyleInfo style in engine.Appearance.GetBaseStyles(tableCellType))
					{
						if (style != null)
							bases.Add(style);
					}
				}
				if (engine != null)
				{
					string baseStyle = "";		// make darn sure we only use the *first* base style from the list.
					foreach(GridStyleInfo s in bases)
					{
						if (s.HasBaseStyle)
						{
							baseStyle = s.BaseStyle;
							break;
						}
					}

					int cBases = 0;

					if (baseStyle != "")
					{
						GridTableCellStyleInfo[] baseStyles = engine.BaseStyles.GetBaseStylesMapStyles(baseStyle, out cBases);
                        
						for(int i = 0; i < cBases; i++)
							bases.Add(baseStyles[i]);
					}
				}

				bases.Add(GridTableCellAppearance.Default.GetStyle(tableCellType));
				bases.AddRange(GridTableCellAppearance.Default.GetBaseStyles(tableCellType));

				version = engine.Version;
                cachedBaseStyles = new GridTableCellStyleInfo[bases.Count];
                bases.CopyTo(cachedBaseStyles);

			}

			return cachedBaseStyles;
		}

        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append(base.ToString());
            buf.Append(" {");
            buf.AppendFormat("{0}", tableCellType);
            buf.AppendFormat("{0}", owner);
            buf.Append(" }");

            return buf.ToString();
        }

		// invoked when a style property has changed
		public override void OnStyleChanged ( Syncfusion.Styles.StyleInfoBase style , Syncfusion.Styles.StyleInfoProperty sip )
		{
			this.cachedBaseStyles = null;
			
			// continue with the notification of all style changes
			base.OnStyleChanged ( style, sip );
		}

    }
}

/*
 * Shows a GridProperty in a property grid as an expandable node with blank summary text, and
 * rebuilds it from edited sub-property values. Because GetCreateInstanceSupported returns true,
 * the grid calls CreateInstance with every current value after any sub-property edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Omron.Controls.AutoTune.Controls
{
	public class GridPropertyConverter : System.ComponentModel.ExpandableObjectConverter
	{
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			// Conversion to string yields an empty string, so the collapsed row shows no summary;
			// other destination types go to the base converter.
			if( destinationType == typeof(string) )
			{
				return string.Empty;
			}
			return base.ConvertTo( context, culture, value, destinationType );
		}

		public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues ) {
			// Each of the eighteen keys must hold a bool, or the unboxing cast throws; values are
			// passed by position, so their order must match the GridProperty constructor's
			// parameters.
			return new GridProperty
			( (bool) propertyValues[ "ShowOdColumn" ]
			, (bool) propertyValues[ "ShowAddressColumn" ]
			, (bool) propertyValues[ "ShowCurrentValueColumn" ]
			, (bool) propertyValues[ "ShowDefaultValueColumn" ]
			, (bool) propertyValues[ "ShowDescriptionColumn" ]
			, (bool) propertyValues[ "ShowDriveValueColumn" ]
			, (bool) propertyValues[ "ShowFilterToolBar" ]
			, (bool) propertyValues[ "ShowIndexColumn" ]
			, (bool) propertyValues[ "ShowMoreInfoColumn" ]
			, (bool) propertyValues[ "ShowRangeColumn" ]
			, (bool) propertyValues[ "ShowReservedParameters" ]
			, (bool) propertyValues[ "ShowRestartPowerColumn" ]
			, (bool) propertyValues[ "ShowStatusColumn" ]
			, (bool) propertyValues[ "ShowUnitColumn" ]
			, (bool) propertyValues[ "AllowColumnMove" ]
			, (bool) propertyValues[ "ColumnsAutoWidth" ]
			, (bool) propertyValues[ "UseCategories" ]
			, (bool) propertyValues[ "ShowHiddenParameters" ]
			);
		}
		public override bool GetCreateInstanceSupported( ITypeDescriptorContext context  ) {
			return( true );
		}
	}
}

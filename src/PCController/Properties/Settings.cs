using System.Configuration;
using System.Drawing;

namespace Pridevex.PCController.Properties
{
	internal sealed partial class Settings
	{
		public Settings()
		{
			// Mono saves a colour setting that was never assigned as an empty value: assign each its own value before saving.
			this.SettingsSaving += delegate
			{
				foreach (SettingsProperty property in this.Properties)
				{
					if (property.PropertyType == typeof(Color))
						this[property.Name] = this[property.Name];
				}
			};
		}
	}
}

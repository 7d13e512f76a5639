/*
 * Two-value state for a data source: None or Updating.
 */
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.PCController.Models
{
    public enum DataSourceStates
    {
        None, 
        Updating
    }
}

/*
 * Base for the form action classes. It holds the ControllerManager given at construction and an
 * ActionsHAL slot that subclasses fill, and offers one helper that classifies controller
 * libraries.
 */
using Pridevex.PCController.Controllers;
using Pridevex.ZWave;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.PCController.Classes
{
	public class BaseAction
	{
        internal ControllerManager ControllerManager
        {
            get { return this.mControllerManager; }
        }

		public BaseAction(ControllerManager controllerManager)
		{
            mControllerManager = controllerManager;
		}

        /// <summary>
        /// Returns true only for BasicController and StaticController; every other library value
        /// gives false.
        /// </summary>
        public bool IsControllerLibrary(Libraries library)
        {
            return (library == Libraries.BasicController || library == Libraries.StaticController);
        }


		#region Variables
		private ControllerManager mControllerManager;
		private ActionsHAL mActionsHAL;
		#endregion

		#region Properties

        /// <summary>
        /// Stays null until a subclass assigns it, as AssociationsFormActions does in its
        /// constructor.
        /// </summary>
        public ActionsHAL ActionsHAL
        {
            get { return this.mActionsHAL; }
            set { this.mActionsHAL = value; }
        }
		#endregion //Properties
	}
}

/*
 * Holds one lazily created handler object per form. Each is built with the same ControllerManager
 * on first access and cached in its field afterwards. Because every getter returns the cached
 * instance, a handler subscribed through one property and later unsubscribed through the same
 * property is the same object, so the removal matches. State kept inside a handler, such as the
 * ErttManager in ErttFormActions, lasts as long as this collection does.
 */
using Pridevex.PCController.Actions;
using Pridevex.PCController.Controllers;

namespace Pridevex.PCController.Classes
{
    public class ActionCollection : BaseAction
    {
        /// <summary>
        /// Null until AssociationsFormActions is first read. The same check-then-create pattern
        /// repeats for every backing field below.
        /// </summary>
        private AssociationsFormActions mAssociationsFormActions = null;
        public AssociationsFormActions AssociationsFormActions
        {
            get
            {
                // After the first read this assignment never runs again for this collection, so
                // every later caller gets the very same object.
                if (mAssociationsFormActions == null) mAssociationsFormActions = new AssociationsFormActions(this.ControllerManager);
                return mAssociationsFormActions;
            }
        }
        private CommandClassFormActions mCommandClassFormActions = null;
        public CommandClassFormActions CommandClassFormActions
        {
            get
            {
                if (mCommandClassFormActions == null) mCommandClassFormActions = new CommandClassFormActions(this.ControllerManager);
                return mCommandClassFormActions;
            }
        }
        private ControllerFormActions mControllerFormActions = null;
        public ControllerFormActions ControllerFormActions
        {
            get
            {
                if (mControllerFormActions == null) mControllerFormActions = new ControllerFormActions(this.ControllerManager);
                return mControllerFormActions;
            }
        }
        private LogFormActions mLogFormActions = null;
        public LogFormActions LogFormActions
        {
            get
            {
                if (mLogFormActions == null) mLogFormActions = new LogFormActions(this.ControllerManager);
                return mLogFormActions;
            }
        }
        private MainFormActions mMainFormActions = null;
        public MainFormActions MainFormActions
        {
            get
            {
                if (mMainFormActions == null) mMainFormActions = new MainFormActions(this.ControllerManager);
                return mMainFormActions;
            }
        }
        private NodeFormActions mNodeFormActions = null;
        public NodeFormActions NodeFormActions
        {
            get
            {
                if (mNodeFormActions == null) mNodeFormActions = new NodeFormActions(this.ControllerManager);
                return mNodeFormActions;
            }
        }
        private SetupRouteFormActions mSetupRouteFormActions = null;
        public SetupRouteFormActions SetupRouteFormActions
        {
            get
            {
                if (mSetupRouteFormActions == null) mSetupRouteFormActions = new SetupRouteFormActions(this.ControllerManager);
                return mSetupRouteFormActions;
            }
        }
        private QueueActionsFormActions mQueueActionsFormActions = null;
        public QueueActionsFormActions QueueActionsFormActions
        {
            get
            {
                if (mQueueActionsFormActions == null) mQueueActionsFormActions = new QueueActionsFormActions(this.ControllerManager);
                return mQueueActionsFormActions;
            }
        }
        private CommonActions mCommonActions = null;
        public CommonActions CommonActions
        {
            get
            {
                if (mCommonActions == null) mCommonActions = new CommonActions(this.ControllerManager);
                return mCommonActions;
            }
        }
        /// <summary>
        /// Caching this instance keeps its ErttManager, and any test it is running, across repeated
        /// loads of the form.
        /// </summary>
        private ErttFormActions mErttFormActions = null;
        public ErttFormActions ErttFormActions
        {
            get
            {
                // Receives this collection's ControllerManager, the same one the other handlers
                // get, so they all read the same forms and document model.
                if (mErttFormActions == null) mErttFormActions = new ErttFormActions(this.ControllerManager);
                return mErttFormActions;
            }
        }

        private PollFormActions mPollFormActions = null;
        public PollFormActions PollFormActions
        {
            get
            {
                if (mPollFormActions == null) mPollFormActions = new PollFormActions(this.ControllerManager);
                return mPollFormActions;
            }
        }

        private RoutingTableFormActions mRoutingTableFormActions = null;

        public RoutingTableFormActions RoutingTableFormActions
        {
            get {
                if (mRoutingTableFormActions == null) mRoutingTableFormActions = new RoutingTableFormActions(this.ControllerManager);
                return mRoutingTableFormActions;
            }
        }

        /// <summary>
        /// Only passes the ControllerManager to the base. No handler exists until its property is
        /// read.
        /// </summary>
        public ActionCollection(ControllerManager controller)
            : base(controller)
        {
        }

        private FirmwareUpdateFormActions mFirmwareUpdateFormActions = null;
        public FirmwareUpdateFormActions FirmwareUpdateFormActions
        {
            get
            {
                // Declared after the constructor, but built and cached exactly like the handlers
                // above.
                if (mFirmwareUpdateFormActions == null) mFirmwareUpdateFormActions = new FirmwareUpdateFormActions(this.ControllerManager);
                return mFirmwareUpdateFormActions;
            }
        }
    }
}

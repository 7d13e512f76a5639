/*
 * Runs a transmit test against a set of Z-Wave node ids on a background thread and keeps per-node
 * and total send counters. Start stores the test settings, builds one TestRes per node id and
 * launches DoWork. DoWork either hands the whole test to the controller module as a node bitmask
 * and then waits for Stop, or loops round-robin over the nodes itself, sending BASIC_SET frames
 * until the iteration count is reached, an error ends it, or Stop is called. Pause and Resume gate
 * that loop through a shared event, and the AddTestResult overloads fold externally reported
 * results into the same counters. The locker object guards the result list shared by the caller,
 * the worker and those callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.ZWaveHAL.Operations;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveXml.Generated;

namespace Pridevex.PCController.Classes
{
    public class ErttManager
    {
        /// <summary>
        /// Highest node id the module bitmask covers; 232 / 8 gives the 29 bytes of nodeList in
        /// DoWork.
        /// </summary>
        private const byte MAX_NODES_COUNT = 232;

        private Thread workerThread;
        /// <summary>
        /// Gates each pass of the send loop. Pause resets it so the worker blocks at its next
        /// WaitOne, Resume and Start set it, and Stop sets it so a paused worker can wake and exit.
        /// </summary>
        private ManualResetEvent signal = new ManualResetEvent(false);
        /// <summary>
        /// Holds the worker after it hands the test to the module; within this class only Stop sets
        /// it, so that path ends only when Stop is called.
        /// </summary>
        private ManualResetEvent signalTest = new ManualResetEvent(false);
        /// <summary>
        /// Guards mTestResults, which the worker reads and which RemoveNode and the AddTestResult
        /// overloads change from other threads.
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// Set by Stop, by the loop's end-of-test check and by a failed send when IsStopOnError is
        /// on; the loop tests it once per pass.
        /// </summary>
        private bool isCancelled;
        private bool mIsRunning;
        private List<TestRes> mTestResults;
        private IController mController;
        /// <summary>
        /// These settings are volatile because the worker reads them on every pass, so it sees
        /// changes made through the properties while a test runs.
        /// </summary>
        private volatile int mBasicValueMode;
        private volatile TransmitOptions mTxOptions;
        private volatile int mTestIterationsCount;
        private volatile int mTxDelay;
        private volatile byte mTestCmd;
        private volatile int mTxPayloadLen;
        private volatile bool mIsTxControlledByModule;
        private volatile bool mIsStopOnError;
        /// <summary>
        /// Totals that Start resets to zero and that the send loop and both AddTestResult overloads
        /// raise; they are exposed read-only below.
        /// </summary>
        private volatile int mPacketsSend;
        private volatile int mPacketSendSuccess;
        private volatile int mPacketUARTErrors;
        private LogManager mLogManager;
        private ExceptionManager mExceptionManager;


        public int BasicValueMode { 
            get { return mBasicValueMode; }
            set { mBasicValueMode = value; }
        }
        public TransmitOptions TxOptions {
            get { return mTxOptions; }
            set { mTxOptions = value; }
        }
        public int TestIterationsCount {
            get { return mTestIterationsCount; }
            set { mTestIterationsCount = value; }
        }
        public int TxDelay {
            get { return mTxDelay; }
            set { mTxDelay = value; }
        }
        public byte TestCmd {
            get { return mTestCmd; }
            set { mTestCmd = value; }
        }
        public int TxPayloadLen {
            get { return mTxPayloadLen; }
            set { mTxPayloadLen = value; }
        }
        public bool IsTxControlledByModule
        {
            get { return mIsTxControlledByModule; }
            set { mIsTxControlledByModule = value; }
        }
        public bool IsStopOnError
        {
            get { return mIsStopOnError; }
            set { mIsStopOnError = value; }
        }
        public int PacketsSend
        {
            get { return mPacketsSend; }
        }
        public int PacketSendSuccess
        {
            get { return mPacketSendSuccess; }
        }
        public int PacketUARTErrors
        {
            get { return mPacketUARTErrors; }
        }
        /// <summary>
        /// True from just before the worker starts until DoWork returns; Start checks it so that a
        /// second call while running only updates settings and the node list.
        /// </summary>
        public bool IsRunning {
            get { return mIsRunning; }
            set { mIsRunning = value; } 
        }
        public LogManager LogManager {
            get { return this.mLogManager; }
            set { this.mLogManager = value; }
        }
        public ExceptionManager ExceptionManager {
            get { return this.mExceptionManager; }
            set { this.mExceptionManager = value; }
        }

        public ErttManager(LogManager logManager, ExceptionManager exceptionManager)
        {
            LogManager = logManager;
            ExceptionManager = exceptionManager;
        }

        /// <summary>
        /// Resets the counters, replaces the node list with one fresh TestRes per id (duplicate ids
        /// give duplicate entries) and stores all settings before deciding whether to start a
        /// thread. If a test is already running, the running loop reads the new settings and list
        /// on its next pass instead of a second worker being started.
        /// </summary>
        public void Start(IController controller, byte[] nodeIds, int basicValueMode, TransmitOptions txOptions, int testIterationsCount, bool isStopOnError, bool isTxControlledByModule, byte testCmd, int txDelay, int txPayloadLen)
        {
            mPacketsSend = 0;
            mPacketSendSuccess = 0;
            mPacketUARTErrors = 0;
            mController = controller;

            mTestResults = new List<TestRes>();
            lock (locker)
            {
                foreach (byte id in nodeIds)
                    mTestResults.Add(new TestRes(id));
            }
            mBasicValueMode = basicValueMode;
            mTxOptions = txOptions;
            mTestIterationsCount = testIterationsCount;
            mIsStopOnError = isStopOnError;
            mIsTxControlledByModule = isTxControlledByModule;
            mTxDelay = txDelay;
            mTestCmd = testCmd;
            TxPayloadLen = txPayloadLen;

            if (!IsRunning)
            {
                // The flag is cleared before the thread exists, so a flag left by a previous run
                // does not end the new one at once.
                isCancelled = false;
                workerThread = new Thread(DoWork);
                workerThread.IsBackground = true;
                // Marked running before the thread starts, so a Start call that follows
                // immediately already sees the worker as started.
                IsRunning = true;
                workerThread.Start();
                // Opens the gate in case an earlier Pause left it reset.
                signal.Set();
            }
        }

        /// <summary>
        /// Sets the cancel flag and both events so the worker leaves whichever wait it is in, then
        /// blocks the caller in Join until DoWork returns. A loop worker woken from signal still
        /// sends one more frame before its while condition sees the flag. Does nothing when no test
        /// is running.
        /// </summary>
        public void Stop()
        {
            if (IsRunning)
            {
                isCancelled = true;
                signal.Set();
                signalTest.Set();
                workerThread.Join();
            }
        }

        /// <summary>
        /// Only the send loop waits on signal, so pausing has no effect on a test handed to the
        /// module; a send already under way completes first.
        /// </summary>
        public void Pause()
        {
            signal.Reset();
        }

        /// <summary>
        /// A paused loop continues from the node after the last one it sent to, because i is kept
        /// across the wait.
        /// </summary>
        public void Resume()
        {
            signal.Set();
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift the next candidate past the index; every
        /// entry with that id is removed.
        /// </summary>
        public void RemoveNode(byte nodeId)
        {
            lock (locker)
            {
                for (int i = mTestResults.Count - 1; i >= 0; i--)
                {
                    if (mTestResults[i].Id == nodeId)
                        mTestResults.RemoveAt(i);
                }
            }
        }

        private void DoWork()
        {
            // Starting past the end makes the first pass take the end-of-list branch, which sets j
            // to 1 and i to 0, so j counts rounds from 1.
            int i = Int32.MaxValue;
            TestRes testRes = null;

            IsRunning = true;
            // Number of the current round over the node list; the test ends once it exceeds
            // mTestIterationsCount.
            int j = 0;

            byte[] nodeList = new byte[MAX_NODES_COUNT / 8];

            // With an empty list the loop path runs instead and stops at once, because testRes
            // stays null.
            if (IsTxControlledByModule && mTestResults.Count > 0)
            {
                lock (locker)
                {
                    foreach (TestRes testR in mTestResults)
                    {
                        // Id 1 maps to byte 0 bit 0. Id 10 maps to byte 1 mask 0x02, since (10 -
                        // 1) >> 3 is 1 and (10 - 1) & 7 is 1. Id 232 lands in the last byte, bit
                        // 7.
                        nodeList[(testR.Id - 1) >> 3] |= (byte)(1 << ((testR.Id - 1) & 7));
                    }
                }
                // Reset before sending so that a Set left over from an earlier Stop does not let
                // the wait below return at once.
                signalTest.Reset();
                try
                {
                    // Under the default unchecked arithmetic the casts keep only the low bits, so
                    // for example 70000 iterations reaches the module as 4464.
                    mController.SendZWaveTest(TestCmd, (ushort)TxDelay, (byte)TxPayloadLen, (ushort)TestIterationsCount, TxOptions, (byte)nodeList.Length, nodeList);
                }
                catch (Exception ex)
                {
                    // A failed send is only registered; the worker still waits below until Stop.
                    ExceptionManager.RegisterException(ex);
                }
                signalTest.WaitOne();
            }
            else
            {

                // One BASIC_SET instance is reused for every send; only its value changes between
                // frames.
                COMMAND_CLASS_BASIC.BASIC_SET test = new COMMAND_CLASS_BASIC.BASIC_SET();

                while (!isCancelled)
                {
                    signal.WaitOne();
                    lock (locker)
                    {
                        //handle empty list
                        if (mTestResults.Count == 0)
                        {
                            // An empty list stops the test, including one emptied by RemoveNode
                            // during a run.
                            i = 0;
                            testRes = null;
                        }
                        else
                        {
                            //check end of list
                            if (!(i < mTestResults.Count))
                            {
                                // With two nodes and 3 iterations, rounds j = 1 to 3 send six
                                // frames, and the seventh pass raises j to 4, which ends the test;
                                // with 0 iterations the test ends before any frame.
                                j++;
                                i = 0;
                            }
                            //read current node
                            if (i < mTestResults.Count)
                            {
                                // The entry is picked under the lock but updated outside it below.
                                testRes = mTestResults[i];
                                i++;
                            }
                        }
                    }
                    //check if stop
                    if (testRes == null || j > mTestIterationsCount)
                    {
                        isCancelled = true;
                        break;
                    }

                    // Mode 0 sends 0x00 and mode 1 sends 0xFF. Mode 2 alternates by round: odd
                    // rounds send 0xFF and even rounds 0x00. Any other mode leaves the value of
                    // the previous frame.
                    if (BasicValueMode == 0)
                        test.value = 0x00;
                    else if (BasicValueMode == 1)
                        test.value = 0xFF;
                    else if (BasicValueMode == 2)
                        test.value = (byte)(0x0FF * (j % 2));
                    SendDataOperation op = new SendDataOperation(LogManager, testRes.Id, test, TxOptions);

                    op.TimeoutMs = 3000;
                    ActionResult result = CustomLoader.Instance.Execute(op);
                    // The totals and the node counter rise whatever the outcome.
                    mPacketsSend++;
                    testRes.Counter++;
                    testRes.LastState = result.State;

                    // Only TransmitOk counts as a success. TransmitCompleteNoAck is counted under
                    // mPacketUARTErrors and as a node error. Any other status is a node error, and
                    // when IsStopOnError is set it ends the test after the current pass.
                    if (op.TxStatus == TransmitStatuses.TransmitOk)
                    {
                        mPacketSendSuccess++;
                    }
                    else if (op.TxStatus == TransmitStatuses.TransmitCompleteNoAck)
                    {
                        mPacketUARTErrors++;
                        testRes.Errors++;
                    }
                    else
                    {
                        testRes.Errors++;
                        if (IsStopOnError) isCancelled = true;
                    }

                }
            }
            // Cleared on both paths, so a later Start can launch a new worker.
            IsRunning = false;
        }

        /// <summary>
        /// Folds in one result for the whole node set: every tracked node is counted as sent and
        /// successful, then each matching failed id turns it into an error. Nodes 2 and 5 with
        /// failed {5} add two packets and one success, and mark node 5 ActionFailed. A failed id
        /// listed twice counts two errors and takes back two successes.
        /// </summary>
        internal void AddTestResult(byte[] failedNodeIds)
        {
            lock (locker)
            {
                foreach (TestRes testR in mTestResults)
                {
                    mPacketsSend++;
                    mPacketSendSuccess++;
                    testR.Counter++;
                    testR.LastState = ActionStates.ActionCompleted;
                    if (failedNodeIds != null)
                    {
                        foreach (byte failed in failedNodeIds)
                        {
                            if (failed == testR.Id)
                            {
                                testR.Errors++;
                                testR.LastState = ActionStates.ActionFailed;
                                mPacketSendSuccess--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the loop, TransmitCompleteNoAck here adds a node error without touching
        /// mPacketUARTErrors or LastState. For an id not in the list, GetTestRes returns a detached
        /// TestRes, so the node counts are not kept while mPacketsSend still rises.
        /// </summary>
        internal void AddTestResult(byte nodeId, TransmitStatuses txState)
        {
            TestRes testRes = GetTestRes(nodeId);
            mPacketsSend++;
            testRes.Counter++;

            if (txState == TransmitStatuses.TransmitOk)
            {
                testRes.LastState = ActionStates.ActionCompleted;
                mPacketSendSuccess++;
            }
            else if (txState == TransmitStatuses.TransmitCompleteNoAck)
            {
                testRes.Errors++;
            }
            else
            {
                testRes.LastState = ActionStates.ActionFailed;
                testRes.Errors++;
            }
        }

        /// <summary>
        /// Returns the first entry with that id, or a new TestRes that is not added to the list, so
        /// callers never get null.
        /// </summary>
        internal TestRes GetTestRes(byte nodeId)
        {
            TestRes testRes = new TestRes(nodeId);
            lock (locker)
            {
                foreach (TestRes tr in mTestResults)
                {
                    if (tr.Id == nodeId)
                    {
                        testRes = tr;
                        break;
                    }
                }
            }
            return testRes;  
        }
    }

    /// <summary>
    /// Per-node counters held in public fields and changed by the worker and the AddTestResult
    /// overloads; Counter counts results recorded for the node and Errors the ones that failed.
    /// </summary>
    public class TestRes
    {
        public byte Id;
        public ActionStates LastState;
        public int Errors;
        public int Counter;

        /// <summary>
        /// Starts at ActionNone with zero counts, the state a node keeps until its first result.
        /// </summary>
        public TestRes(byte id)
        {
            Id = id;
            LastState = ActionStates.ActionNone;
            Errors = 0;
            Counter = 0;
        }

    }
}

/*
 * Groups twenty-three typed symbols (string, byte and int) for the EvtaVex device into one item
 * that the data contract serializer saves and restores. Each symbol sits in a private field behind
 * a [DataMember] property, so serialization goes through those properties. Before any member is
 * restored, the device setup routine runs on the instance, and every symbol the item then
 * enumerates is flagged unsafe. InitFuncList exposes the same symbols as getter delegates appended
 * after the base class entries. The test engine in this document reads, writes and polls several
 * of these symbols over a communication channel.
 */
namespace LorvoRix.Modules.Target.EvtaVex.Items
{
    using System.Runtime.Serialization;
    using LorvoRix.Common;
    using System.Windows;
    using Microsoft.Practices.Prism.Events;
    using LorvoRix.Common.Exceptions;
    using LorvoRix.Common.Enumerations;
    
    /// <summary>
    /// Class that represents the operation data that is related to the EvtaVex device
    /// </summary>
    [DataContract]
    [KnownType(typeof(EvtaVexOperationItem))]
    public class EvtaVexOperationItem : Item
    {
        /// <summary>
        /// holds the Start operation resource value
        /// </summary>
        private Symbol<string> _Start;

        /// <summary>
        /// holds the StartWRefRun operation resource value
        /// </summary>
        private Symbol<string> _StartWRefRun;

        /// <summary>
        /// holds the RefRun operation resource value
        /// </summary>
        private Symbol<string> _RefRun;

        /// <summary>
        /// holds the Stop operation resource value
        /// </summary>
        private Symbol<string> _Stop;

        /// <summary>
        /// holds the StopMotion operation resource value
        /// </summary>
        private Symbol<string> _StopMotion;

        /// <summary>
        /// holds the StartTestMode operation resource value
        /// </summary>
        private Symbol<string> _StartTestMode;

        /// <summary>
        /// holds the Release operation resource value
        /// </summary>
        private Symbol<string> _Release;

        /// <summary>
        /// holds the MasterEnabled operation resource value
        /// </summary>
        private Symbol<byte> _MasterEnabled;

        /// <summary>
        /// holds the SetPosition operation resource value
        /// </summary>
        private Symbol<int> _SetPosition;

        /// <summary>
        /// holds the SetPositionWRelease operation resource value
        /// </summary>
        private Symbol<int> _SetPositionWRelease;

        /// <summary>
        /// holds the TargetPosition operation resource value
        /// </summary>
        private Symbol<int> _TargetPosition;

        /// <summary>
        /// holds the ActualPosition operation resource value
        /// </summary>
        private Symbol<int> _ActualPosition;

        /// <summary>
        /// holds the ActualPositionMotorController operation resource value
        /// </summary>
        private Symbol<int> _ActualPositionMotorController;

        /// <summary>
        /// holds the TargetPositionUnreleased operation resource value
        /// </summary>
        private Symbol<int> _TargetPositionUnreleased;

        /// <summary>
        /// holds the TestMode operation resource value
        /// </summary>
        private Symbol<byte> _TestMode;

        /// <summary>
        /// holds the SupplyVoltage operation resource value
        /// </summary>
        private Symbol<int> _SupplyVoltage;

        /// <summary>
        /// holds the SupplyCurrent operation resource value
        /// </summary>
        private Symbol<int> _SupplyCurrent;

        /// <summary>
        /// holds the TemperatureOfPcb operation resource value
        /// </summary>
        private Symbol<int> _TemperatureOfPcb;

        /// <summary>
        /// holds the SystemMode operation resource value
        /// </summary>
        private Symbol<int> _SystemMode;

        /// <summary>
        /// holds the SystemStatus operation resource value
        /// </summary>
        private Symbol<int> _SystemStatus;

        /// <summary>
        /// holds the HomingStatus operation resource value
        /// </summary>
        private Symbol<int> _HomingStatus;

        /// <summary>
        /// holds the Warnings operation resource value
        /// </summary>
        private Symbol<string> _Warnings;

        /// <summary>
        /// holds the Errors operation resource value
        /// </summary>
        private Symbol<string> _Errors;

        /// <summary>
        /// Runs before the serializer assigns any [DataMember] value. It runs on an instance whose
        /// constructor and field initializers did not run, so setup has to happen here rather than
        /// in a constructor. Deserialized values are then written over whatever setup assigned, for
        /// every member present in the data.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Called with this instance before any member is restored. The loop below then flags
            // whatever symbols the item enumerates once this call returns.
            Target.EvtaVex.Configuration.DeviceSetup.setupOperationSymbols(this);
            foreach (Symbol s in this)
            {
                // Flags only the symbols enumerated at this point. A symbol the serializer later
                // assigns through a property setter is a separate reference and is not touched by
                // this loop.
                s.IsUnsafe = true;
            }

            // Drops the function list left after setup. InitFuncList appends entries to it again
            // after base.InitFuncList has run.
            SymbolFuncList = null;
        }

        /// <summary>
        /// Initializes the Symbol function list.
        /// </summary>
        public override void InitFuncList()
        {
            // Calling the base first places the base class's entries ahead of the 23 getters added
            // below, in the order written.
            base.InitFuncList();

            #region Generated Items - InitFuncList

            // Each delegate reads the property when it is invoked rather than capturing the symbol
            // now. A symbol later replaced through a setter, as deserialization does, is therefore
            // still returned by the list without rebuilding it.
            SymbolFuncList.Add(() => { return this.Start; });
            SymbolFuncList.Add(() => { return this.StartWRefRun; });
            SymbolFuncList.Add(() => { return this.RefRun; });
            SymbolFuncList.Add(() => { return this.Stop; });
            SymbolFuncList.Add(() => { return this.StopMotion; });
            SymbolFuncList.Add(() => { return this.StartTestMode; });
            SymbolFuncList.Add(() => { return this.Release; });
            SymbolFuncList.Add(() => { return this.MasterEnabled; });
            SymbolFuncList.Add(() => { return this.SetPosition; });
            SymbolFuncList.Add(() => { return this.SetPositionWRelease; });
            SymbolFuncList.Add(() => { return this.TargetPosition; });
            SymbolFuncList.Add(() => { return this.ActualPosition; });
            SymbolFuncList.Add(() => { return this.ActualPositionMotorController; });
            SymbolFuncList.Add(() => { return this.TargetPositionUnreleased; });
            SymbolFuncList.Add(() => { return this.TestMode; });
            SymbolFuncList.Add(() => { return this.SupplyVoltage; });
            SymbolFuncList.Add(() => { return this.SupplyCurrent; });
            SymbolFuncList.Add(() => { return this.TemperatureOfPcb; });
            SymbolFuncList.Add(() => { return this.SystemMode; });
            SymbolFuncList.Add(() => { return this.SystemStatus; });
            SymbolFuncList.Add(() => { return this.HomingStatus; });
            SymbolFuncList.Add(() => { return this.Warnings; });
            SymbolFuncList.Add(() => { return this.Errors; });
            #endregion
        }

        #region Generated Items - Properties

        /// <summary>
        /// The serializer restores each symbol through its property setter. The setters only store
        /// the reference and raise no notification, so anything holding the old instance keeps it
        /// after a replacement.
        /// </summary>
        [DataMember]
        public Symbol<string> Start
        {
            get
            {
                return this._Start;
            }

            set
            {
                this._Start = value;
            }
        }

        [DataMember]
        public Symbol<string> StartWRefRun
        {
            get
            {
                return this._StartWRefRun;
            }

            set
            {
                this._StartWRefRun = value;
            }
        }

        [DataMember]
        public Symbol<string> RefRun
        {
            get
            {
                return this._RefRun;
            }

            set
            {
                this._RefRun = value;
            }
        }

        /// <summary>
        /// The test engine writes Stop before reconfiguring a device whose SystemMode is neither 0
        /// nor 2, and again at the start of ResetDeviceAfterTest.
        /// </summary>
        [DataMember]
        public Symbol<string> Stop
        {
            get
            {
                return this._Stop;
            }

            set
            {
                this._Stop = value;
            }
        }

        [DataMember]
        public Symbol<string> StopMotion
        {
            get
            {
                return this._StopMotion;
            }

            set
            {
                this._StopMotion = value;
            }
        }

        [DataMember]
        public Symbol<string> StartTestMode
        {
            get
            {
                return this._StartTestMode;
            }

            set
            {
                this._StartTestMode = value;
            }
        }

        [DataMember]
        public Symbol<string> Release
        {
            get
            {
                return this._Release;
            }

            set
            {
                this._Release = value;
            }
        }

        /// <summary>
        /// MasterEnabled and TestMode are the only byte-typed symbols here; every other symbol
        /// holds a string or an int.
        /// </summary>
        [DataMember]
        public Symbol<byte> MasterEnabled
        {
            get
            {
                return this._MasterEnabled;
            }

            set
            {
                this._MasterEnabled = value;
            }
        }

        /// <summary>
        /// Every TestStepSetTargetPosition built by the test engine writes to this symbol. The step
        /// converts its target to a step count, stores it as text through SetValue and then writes
        /// it.
        /// </summary>
        [DataMember]
        public Symbol<int> SetPosition
        {
            get
            {
                return this._SetPosition;
            }

            set
            {
                this._SetPosition = value;
            }
        }

        [DataMember]
        public Symbol<int> SetPositionWRelease
        {
            get
            {
                return this._SetPositionWRelease;
            }

            set
            {
                this._SetPositionWRelease = value;
            }
        }

        [DataMember]
        public Symbol<int> TargetPosition
        {
            get
            {
                return this._TargetPosition;
            }

            set
            {
                this._TargetPosition = value;
            }
        }

        [DataMember]
        public Symbol<int> ActualPosition
        {
            get
            {
                return this._ActualPosition;
            }

            set
            {
                this._ActualPosition = value;
            }
        }

        [DataMember]
        public Symbol<int> ActualPositionMotorController
        {
            get
            {
                return this._ActualPositionMotorController;
            }

            set
            {
                this._ActualPositionMotorController = value;
            }
        }

        [DataMember]
        public Symbol<int> TargetPositionUnreleased
        {
            get
            {
                return this._TargetPositionUnreleased;
            }

            set
            {
                this._TargetPositionUnreleased = value;
            }
        }

        [DataMember]
        public Symbol<byte> TestMode
        {
            get
            {
                return this._TestMode;
            }

            set
            {
                this._TestMode = value;
            }
        }

        [DataMember]
        public Symbol<int> SupplyVoltage
        {
            get
            {
                return this._SupplyVoltage;
            }

            set
            {
                this._SupplyVoltage = value;
            }
        }

        [DataMember]
        public Symbol<int> SupplyCurrent
        {
            get
            {
                return this._SupplyCurrent;
            }

            set
            {
                this._SupplyCurrent = value;
            }
        }

        [DataMember]
        public Symbol<int> TemperatureOfPcb
        {
            get
            {
                return this._TemperatureOfPcb;
            }

            set
            {
                this._TemperatureOfPcb = value;
            }
        }

        /// <summary>
        /// PrepareDeviceForTest reads this symbol. Any value other than 2 leads to reconfiguration,
        /// and a value other than 0 or 2 also makes the engine write Stop first.
        /// </summary>
        [DataMember]
        public Symbol<int> SystemMode
        {
            get
            {
                return this._SystemMode;
            }

            set
            {
                this._SystemMode = value;
            }
        }

        [DataMember]
        public Symbol<int> SystemStatus
        {
            get
            {
                return this._SystemStatus;
            }

            set
            {
                this._SystemStatus = value;
            }
        }

        /// <summary>
        /// Polled after Start is written, with a 1 s pause between reads; a value of 1 ends the
        /// wait. Ten reads without it make test preparation throw.
        /// </summary>
        [DataMember]
        public Symbol<int> HomingStatus
        {
            get
            {
                return this._HomingStatus;
            }

            set
            {
                this._HomingStatus = value;
            }
        }

        [DataMember]
        public Symbol<string> Warnings
        {
            get
            {
                return this._Warnings;
            }

            set
            {
                this._Warnings = value;
            }
        }

        [DataMember]
        public Symbol<string> Errors
        {
            get
            {
                return this._Errors;
            }

            set
            {
                this._Errors = value;
            }
        }
        
        #endregion
    }
}

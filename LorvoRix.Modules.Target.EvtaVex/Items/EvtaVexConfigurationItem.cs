using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.EvtaVex.Items
{
    /// <summary>
    /// A <see cref="Common.Item"/> representing a configuration item used to configure a wide range of settings exposed by an EvtaVex device.
    /// </summary>
    [DataContract]
    [KnownType(typeof(EvtaVexConfigurationItem))]
    public class EvtaVexConfigurationItem : Item
    {
        /// <summary>
        /// Every field is exposed through a [DataMember] property of the same name without the
        /// underscore. The fields themselves carry no attribute, so only the property names appear
        /// in the serialized data.
        /// </summary>
        private Symbol<int> _IsConfigurationMode;
        private Symbol<string> _Stop;
        private Symbol<byte> _SelectedLayer;
        private Symbol<byte> _SelectedCanProtocol;
        private Symbol<int> _CanCommAdress;
        private Symbol<byte> _CanCommBaudrate;
        private Symbol<int> _NewCanCommAdress;
        private Symbol<byte> _SelectedRS485Protocol;
        private Symbol<int> _RS485CommAdress;
        private Symbol<byte> _RS485CommBaudrate;
        private Symbol<int> _NewRS485CommAdress;

        private Symbol<byte> _ControllingType;
        private Symbol<byte> _IsCurrentControlling;
        private Symbol<byte> _SetPosInput;
        private Symbol<byte> _DI2PWMDir;
        private Symbol<byte> _PWMType;
        private Symbol<int> _UpperVoltLimit;
        private Symbol<int> _LowerVoltLimit;
        private Symbol<int> _UpperVWarningLimit;
        private Symbol<int> _LowerVWarningLimit;
        private Symbol<int> _UpperVErrorLimit;
        private Symbol<int> _LowerVErrorLimit;
        /// <summary>
        /// Unlike the other members, this is an array of symbols, and its length decides how many
        /// entries InitFuncList adds for the curve. A null array is allowed and adds none.
        /// </summary>
        private Symbol<List<int>>[] _CurveValueArr;

        private Symbol<byte> _Is420Controlling;
        private Symbol<int> _UpperCWarningLimit;
        private Symbol<int> _LowerCWarningLimit;
        private Symbol<int> _UpperCErrorLimit;
        private Symbol<int> _LowerCErrorLimit;
        private Symbol<byte> _StartSource;
        private Symbol<byte> _DI1RS;
        /// <summary>
        /// This field is exposed as DebounceTime, not InpDebTime, and that property name is the one
        /// serialized. Renaming the property changes the serialized member name.
        /// </summary>
        private Symbol<int> _InpDebTime;
        private Symbol<byte> _DO1Error;
        private Symbol<byte> _DO2Warning;
        private Symbol<byte> _DO3Ready;

        private Symbol<byte> _AnalogOutType;
        private Symbol<int> _MotorSettMotion;
        private Symbol<byte> _MotorSettIdle;
        private Symbol<int> _MSStepMode;
        private Symbol<int> _MotorSpeed;
        private Symbol<int> _MotorAcc;
        private Symbol<List<int>> _MotorSpeedAcc;
        private Symbol<int> _MSRevBacklash;

        private Symbol<int> _InpFilterDeadRange;
        private Symbol<byte> _FilterType;
        private Symbol<int> _LpFilterCF;

        private Symbol<byte> _AutoStart;
        private Symbol<string> _DeviceProductID;
        private Symbol<string> _DeviceSerialNumber;
        private Symbol<string> _HWVersion;
        private Symbol<string> _SWVersion;
        private Symbol<int> _SNDriverCard;
        private Symbol<byte> _EncType;
        private Symbol<byte> _PosFeedSource;
        private Symbol<int> _PNDevice;
        private Symbol<int> _SNDevice;

        private Symbol<byte> _StepMotorType;
        private Symbol<byte> _RefRunType;
        private Symbol<byte> _RefRunDir;
        private Symbol<int> _MotorSpdRefRun;
        private Symbol<int> _MotorAccRefRun;
        private Symbol<List<int>> _MotorSpeedAccRefRun;
        private Symbol<int> _MaxTravelDistSteps;


        /// <summary>
        /// Constructor.
        /// </summary>
        public EvtaVexConfigurationItem() 
            : base()
        {
        }

        /// <summary>
        /// Called during Deserialization.
        /// </summary>
        /// <param name="context">Deserialization context.</param>
        [OnDeserializing()]
        private void OnDeserializing(StreamingContext context)
        {
            // DataContractSerializer does not run the constructor, so this hook is the only place
            // to prepare the item before any data member is assigned. The setup call runs first so
            // that the loop below visits whatever it leaves in the item.
            Configuration.DeviceSetup.setupConfigSymbols(this);
            // Only the symbols the item enumerates at this moment are touched. Data members
            // assigned later in deserialization replace them and are not covered by this loop.
            foreach (Symbol _symbol in this)
            {
                _symbol.IsUnsafe = true;
            }
            // A list built at this point would be stale. The curve entries capture individual
            // symbol objects, and their count follows the array length, so after deserialization
            // they would no longer match CurveValueArr. InitFuncList has to build the list again
            // once the members are in place.
            SymbolFuncList = null;
        }

        ///<inheritdoc />
        public override void InitFuncList()
        {
            // Every rebuild sets this back to false, overwriting any value set earlier or read
            // from serialized data.
            LinearOutputCurve = false;
            // The base entries come first, and everything added below is positioned after them.
            // Adding or removing a base entry shifts every index here by the same amount.
            base.InitFuncList();
            // The order of these calls is the order in which the symbols are read from and written
            // to the device. Reordering, inserting or removing a line changes the position of
            // every later entry. Each lambda reads its property when invoked, so assigning a new
            // symbol to a property later is still picked up without rebuilding.
            SymbolFuncList.Add(() => { return IsConfigurationMode; });
            SymbolFuncList.Add(() => { return Stop; });
            SymbolFuncList.Add(() => { return SelectedLayer; });
            SymbolFuncList.Add(() => { return SelectedCanProtocol; });
            SymbolFuncList.Add(() => { return CanCommAdress; });
            SymbolFuncList.Add(() => { return CanCommBaudrate; });
            SymbolFuncList.Add(() => { return NewCanCommAdress; });
            SymbolFuncList.Add(() => { return SelectedRS485Protocol; });
            SymbolFuncList.Add(() => { return RS485CommAdress; });
            SymbolFuncList.Add(() => { return RS485CommBaudrate; });
            SymbolFuncList.Add(() => { return NewRS485CommAdress; });
            SymbolFuncList.Add(() => { return ControllingType; });
            SymbolFuncList.Add(() => { return IsCurrentControlling; });
            SymbolFuncList.Add(() => { return SetPosInput; });
            SymbolFuncList.Add(() => { return DI2PWMDir; });
            SymbolFuncList.Add(() => { return PWMType; });

            SymbolFuncList.Add(() => { return UpperVoltLimit; });
            SymbolFuncList.Add(() => { return UpperVoltLimit; });
            SymbolFuncList.Add(() => { return LowerVoltLimit; });
            SymbolFuncList.Add(() => { return UpperVWarningLimit; });
            SymbolFuncList.Add(() => { return LowerVWarningLimit; });
            SymbolFuncList.Add(() => { return UpperVErrorLimit; });
            SymbolFuncList.Add(() => { return LowerVErrorLimit; });
            SymbolFuncList.Add(() => { return Is420Controlling; });
            SymbolFuncList.Add(() => { return UpperCWarningLimit; });
            SymbolFuncList.Add(() => { return LowerCWarningLimit; });
            SymbolFuncList.Add(() => { return UpperCErrorLimit; });
            SymbolFuncList.Add(() => { return LowerCErrorLimit; });
            SymbolFuncList.Add(() => { return StartSource; });
            SymbolFuncList.Add(() => { return DI1RS; });
            // The backing field of this property is _InpDebTime.
            SymbolFuncList.Add(() => { return DebounceTime; });
            
            // The curve adds one entry per array element, so the total count here is 62 plus the
            // array length. A null array gives 62 entries, and an array of 11 symbols gives 73.
            // Entries from DO1Error onward move accordingly.
            if (CurveValueArr != null)
            {
                // Each element becomes its own list entry. A null element is still added, and its
                // lambda returns null.
                foreach (Symbol _symbol in CurveValueArr)
                {
                    // Under C# 4 the foreach variable is a single variable shared across
                    // iterations. Capturing it directly would make every lambda return the last
                    // element. The per-iteration local gives each lambda its own element.
                    Symbol symbol = _symbol;
                    // Unlike the other entries, this one holds the element object itself.
                    // Replacing CurveValueArr, or one of its elements, after the list is built is
                    // not seen until InitFuncList runs again.
                    SymbolFuncList.Add(() => { return symbol; });
                }
            }
            // These positions depend on the curve length. Counting from the first entry added
            // here, DO1Error is at index 31 with no curve and at index 34 with three curve
            // symbols.
            SymbolFuncList.Add(() => { return DO1Error; });
            SymbolFuncList.Add(() => { return DO2Warning; });
            SymbolFuncList.Add(() => { return DO3Ready; });

            SymbolFuncList.Add(() => { return AnalogOutType; });
            SymbolFuncList.Add(() => { return MotorSettMotion; });
            SymbolFuncList.Add(() => { return MotorSettIdle; });
            SymbolFuncList.Add(() => { return MSStepMode; });
            SymbolFuncList.Add(() => { return MotorSpeed; });
            SymbolFuncList.Add(() => { return MotorAcc; });
            // This is one Symbol holding a whole list, so it adds exactly one entry however many
            // values the list contains. The curve array above adds one entry per element instead.
            SymbolFuncList.Add(() => { return MotorSpeedAcc; });
            SymbolFuncList.Add(() => { return MSRevBacklash; });

            SymbolFuncList.Add(() => { return InpFilterDeadRange; });
            SymbolFuncList.Add(() => { return FilterType; });
            SymbolFuncList.Add(() => { return LpFilterCF; });
            SymbolFuncList.Add(() => { return AutoStart; });
            SymbolFuncList.Add(() => { return DeviceProductID; });
            SymbolFuncList.Add(() => { return DeviceSerialNumber; });
            SymbolFuncList.Add(() => { return HWVersion; });
            SymbolFuncList.Add(() => { return SWVersion; });
            SymbolFuncList.Add(() => { return SNDriverCard; });
            SymbolFuncList.Add(() => { return EncType; });
            SymbolFuncList.Add(() => { return PosFeedSource; });
            SymbolFuncList.Add(() => { return PNDevice; });
            SymbolFuncList.Add(() => { return SNDevice; });

            SymbolFuncList.Add(() => { return StepMotorType; });
            SymbolFuncList.Add(() => { return RefRunType; });
            SymbolFuncList.Add(() => { return RefRunDir; });
            SymbolFuncList.Add(() => { return MotorSpdRefRun; });
            SymbolFuncList.Add(() => { return MotorAccRefRun; });
            // As with MotorSpeedAcc, the whole list is a single entry, and it is the
            // second-to-last entry of the item.
            SymbolFuncList.Add(() => { return MotorSpeedAccRefRun; });
            // This is always the last entry, at index 61 plus the curve length when counted from
            // the first entry added here.
            SymbolFuncList.Add(() => { return MaxTravelDistSteps; });
        }

        /// <summary>
        /// <see cref="Symbol"/> representing the Mode of the Programmable Item (IsConfigMode=0, IsConfigMode=1).
        /// </summary>
        /// <example>0: checked, 1: asigned, 3: assigned, tested, 100: not checked</example>
        [DataMember]
        public Symbol<int> IsConfigurationMode { get { return _IsConfigurationMode; } set { _IsConfigurationMode = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Stop command.
        /// </summary>
        /// <example>command identifier value: 0, button text: Stop</example>
        [DataMember]
        public Symbol<string> Stop { get { return _Stop; } set { _Stop = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the selected interface for communicating with EvtaVex (Not connected=0, CAN=1, USB=2, RS485=3).
        /// </summary>
        /// <example>0: Not connected, 1: CAN, 2: USB, 3: RS485</example>
        [DataMember]
        public Symbol<byte> SelectedLayer { get { return _SelectedLayer; } set { _SelectedLayer = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the CAN protocol (IxnoRio=0, CANOpen=1).
        /// </summary>
        /// <example>0: IxnoRio, 1: CANOpen</example>
        [DataMember]
        public Symbol<byte> SelectedCanProtocol { get { return _SelectedCanProtocol; } set { _SelectedCanProtocol = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the CAN Adress.
        /// </summary>
        /// <example>unsigned 8-bit integer</example>
        [DataMember]
        public Symbol<int> CanCommAdress { get { return _CanCommAdress; } set { _CanCommAdress = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the CAN Baudrate (10kbit/s=0, 20kbit/s=1, 50kbit/s=2, 100kbit/s=3, 125kbit/s=4, 250kbit/s=5, 500kbit/s=6, 800kbit/s=7, 1Mbit/s=8).
        /// </summary>
        /// <example>0:10kbit/s, 1:20kbit/s, 2:50kbit/s, 3:100kbit/s, 4: 125kbit/s, 5:250kbit/s, 6:500kbit/s, 7:800kbit/s, 8:1Mbit/s</example>
        [DataMember]
        public Symbol<byte> CanCommBaudrate { get { return _CanCommBaudrate; } set { _CanCommBaudrate = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the new CAN Adress.
        /// </summary>
        /// <example>unsigned 8-bit integer</example>
        [DataMember]
        public Symbol<int> NewCanCommAdress { get { return _NewCanCommAdress; } set { _NewCanCommAdress = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the RS485 Protocol (IxnoRio=0, Modbus RTU=1, Modbus RTU inverse=2)
        /// </summary>
        /// <example>0: IxnoRio, 2: Modbus RTU, 3: Modbus RTU inverse</example>
        [DataMember]
        public Symbol<byte> SelectedRS485Protocol { get { return _SelectedRS485Protocol; } set { _SelectedRS485Protocol = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the RS485 Adress.
        /// </summary>
        /// <example>unsigned 8-bit integer</example>
        [DataMember]
        public Symbol<int> RS485CommAdress { get { return _RS485CommAdress; } set { _RS485CommAdress = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the RS485 Baudrate (9600baud=0, 19200baud=1, 38400baud=2, 56000baud=3, 57600baud=4, 115200baud=5, 128000baud=6).
        /// </summary>
        /// <example>0: 9600baud, 1: 19200baud, 2: 38400baud, 3: 56000baud, 4: 57600baud, 5: 115200baud, 6: 128000baud</example>
        [DataMember]
        public Symbol<byte> RS485CommBaudrate { get { return _RS485CommBaudrate; } set { _RS485CommBaudrate = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the new RS485 Adress.
        /// </summary>
        /// <example>unsigned 8-bit integer</example>
        [DataMember]
        public Symbol<int> NewRS485CommAdress { get { return _NewRS485CommAdress; } set { _NewRS485CommAdress = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the ControllingType (0-10V=0, 0-5V=1, 2-10V=2, 1-5V=3, Analog over CAN=4).
        /// </summary>
        /// <example>0: 0-10V, 1: 0-5V, 2: 2-10V, 3: 1-5V, 4: Analog over CAN</example>
        [DataMember]
        public Symbol<byte> ControllingType { get { return _ControllingType; } set { _ControllingType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the IsCurrentControlling (0-10V=0, 0-5V=1, 2-10V=2, 1-5V=3, Analog over CAN/Analog over USB=4).
        /// </summary>
        /// <example>0: 0-10V, 1: 0-5V, 2: 2-10V, 3: 1-5V, 4: Analog over CAN/Analog over USB</example>
        [DataMember]
        public Symbol<byte> IsCurrentControlling { get { return _IsCurrentControlling; } set { _IsCurrentControlling = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the SetPosInput.
        /// </summary>
        /// <example>0: Undefined, 1: 0-10V Analog Input, 2: Step and direction</example>
        [DataMember]
        public Symbol<byte> SetPosInput { get { return _SetPosInput; } set { _SetPosInput = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Direction of Step Reference (Freq/CW/CCW/PWM/Square/Impuls=0, Sign definition=1, Step with global sign=2).
        /// </summary>
        /// <example>0:Freq/CW/CCW/PWM/Square/Impuls=0, 1: Sign definition, 2: Step with global sign</example>
        [DataMember]
        public Symbol<byte> DI2PWMDir { get { return _DI2PWMDir; } set { _DI2PWMDir = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the PWM Evaluation Type (Duty cycle and frequency=0, Duty cycle and period length=1, specificDuty cycle=2)
        /// </summary>
        /// <example>0: Duty cycle and frequency, 1: Duty cycle and period length., 2: specificDuty cycle</example>
        [DataMember]
        public Symbol<byte> PWMType { get { return _PWMType; } set { _PWMType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Upper Voltage Limit in mV (0-10V range: 0 to 10000, 0-5V range: 0 to 5000, 2-10V range: 2000 to 10000, 1-5V range: 1000 to 5000)
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>0 to 5000/10000</example>
        [DataMember]
        public Symbol<int> UpperVoltLimit { get { return _UpperVoltLimit; } set { _UpperVoltLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Lower Voltage Limit in mV (0-10V range: 0 to 10000, 0-5V range: 0 to 5000, 2-10V range: 2000 to 10000, 1-5V range: 1000 to 5000)
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>0 to 5000/10000</example>
        [DataMember]
        public Symbol<int> LowerVoltLimit { get { return _LowerVoltLimit; } set { _LowerVoltLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Upper Warning Limit in mV (0-10V range: 0 to 10000, 0-5V range: 0 to 5000, 2-10V range: 2000 to 10000, 1-5V range: 1000 to 5000)
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>0 to 5000/10000</example>
        [DataMember]
        public Symbol<int> UpperVWarningLimit { get { return _UpperVWarningLimit; } set { _UpperVWarningLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Lower Warning Limit in mV
        /// (0-10V range: 0 to 10000, 0-5V range: 0 to 5000, 2-10V range: 2000 to 10000, 1-5V range: 1000 to 5000)
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>0 to 5000/10000</example>
        [DataMember]
        public Symbol<int> LowerVWarningLimit { get { return _LowerVWarningLimit; } set { _LowerVWarningLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Upper Error Limit in mV (0-10V range: 0 to 10000, 0-5V range: 0 to 5000, 2-10V range: 2000 to 10000, 1-5V range: 1000 to 5000)
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>0 to 5000/10000</example>
        [DataMember]
        public Symbol<int> UpperVErrorLimit { get { return _UpperVErrorLimit; } set { _UpperVErrorLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Lower Error Limit in mV (0-10V range: 0 to 10000, 0-5V range: 0 to 5000, 2-10V range: 2000 to 10000, 1-5V range: 1000 to 5000)
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>0 to 5000/10000</example>
        [DataMember]
        public Symbol<int> LowerVErrorLimit { get { return _LowerVErrorLimit; } set { _LowerVErrorLimit = value; } }
        /// <summary>
        /// Gets or sets a bool value indicating whether the launch control curve should be linear or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the launch control curve should be linear; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool LinearOutputCurve { get; set; }
        /// <summary>
        /// <see cref="Symbol"/> Array representing the defined Launch Control Curve
        /// </summary>
        /// <example>0 to 10000</example>
        [DataMember]
        public Symbol<List<int>>[] CurveValueArr { get { return _CurveValueArr; } set { _CurveValueArr = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Is420Controlling.
        /// </summary>
        /// <example>0: Undefined, 1: 4-20mA Current Input</example>
        [DataMember]
        public Symbol<byte> Is420Controlling { get { return _Is420Controlling; } set { _Is420Controlling = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Upper Warning Limit in µA.
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>4000 to 20000</example>
        [DataMember]
        public Symbol<int> UpperCWarningLimit { get { return _UpperCWarningLimit; } set { _UpperCWarningLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Lower Warning Limit in µA.
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>4000 to 20000</example>
        [DataMember]
        public Symbol<int> LowerCWarningLimit { get { return _LowerCWarningLimit; } set { _LowerCWarningLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Upper Error Limit in µA.
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>4000 to 20000</example>
        [DataMember]
        public Symbol<int> UpperCErrorLimit { get { return _UpperCErrorLimit; } set { _UpperCErrorLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Lower Error Limit in µA.
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>4000 to 20000</example>
        [DataMember]
        public Symbol<int> LowerCErrorLimit { get { return _LowerCErrorLimit; } set { _LowerCErrorLimit = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Start Source.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: Choose the DI1-Input switch, 2: Choose the RS485 Interface</example>
        [DataMember]
        public Symbol<byte> StartSource { get { return _StartSource; } set { _StartSource = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Digital Input 1 Release.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: Setting digital input 1 to TRUE equivalent to block value 1 is set</example>
        [DataMember]
        public Symbol<byte> DI1RS { get { return _DI1RS; } set { _DI1RS = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Digital Input 1 (PWM/Burst/Step) Debounce Time.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>0 to 2000[msec]</example>
        [DataMember]
        public Symbol<int> DebounceTime { get { return _InpDebTime; } set { _InpDebTime = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Digital Output 1 (Error).
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: fault detected, 2: no fault detected</example>
        [DataMember]
        public Symbol<byte> DO1Error { get { return _DO1Error; } set { _DO1Error = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Digital Output 2 (Warning).
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: warning state, 2: no warning</example>
        [DataMember]
        public Symbol<byte> DO2Warning { get { return _DO2Warning; } set { _DO2Warning = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Digital Output 3 (Ready).
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: ready, 2: not ready</example>
        [DataMember]
        public Symbol<byte> DO3Ready { get { return _DO3Ready; } set { _DO3Ready = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the analog output type.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: 0-10V Analog Input, 2: 4-20mA Current Input, 3: Analog over CAN, 4: Analog over USB</example>
        [DataMember]
        public Symbol<byte> AnalogOutType { get { return _AnalogOutType; } set { _AnalogOutType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Setpoint for Current Consumption in Motion.
        /// </summary>
        /// <remarks>The element type is Int32</remarks>
        /// <example>unit: mA 0 to 2000</example>
        [DataMember]
        public Symbol<int> MotorSettMotion { get { return _MotorSettMotion; } set { _MotorSettMotion = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Setpoint for Current Consumption in Idle (Motor power reduction for low duty cycles).
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: 0-0,5A , 2: 0-1A</example>
        [DataMember]
        public Symbol<byte> MotorSettIdle { get { return _MotorSettIdle; } set { _MotorSettIdle = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Step Mode.
        /// </summary>
        /// <remarks>element type is Int32</remarks>
        /// <example>0: Full Step, 1: 1/2 Step, 2: 1/4 Step, 3: 1/8 Step, 4: 1/16 Step</example>
        [DataMember]
        public Symbol<int> MSStepMode { get { return _MSStepMode; } set { _MSStepMode = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Motor Speed.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>unit: steps/s 32750 to 98000</example>
        [DataMember]
        public Symbol<int> MotorSpeed { get { return _MotorSpeed; } set { _MotorSpeed = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Motor Speed Change.
        /// </summary>
        /// <remarks>element type is int.</remarks>
        /// <example>unit: steps/s² 32750 to 11000000</example>
        [DataMember]
        public Symbol<int> MotorAcc { get { return _MotorAcc; } set { _MotorAcc = value; } }
        /// <summary>
        /// <see cref="Symbol"/> Array representing the Trapezoidal Speed/Acc Curve
        /// </summary>
        /// <example>0 to 10000, representing percentage</example>
        [DataMember]
        public Symbol<List<int>> MotorSpeedAcc { get { return _MotorSpeedAcc; } set { _MotorSpeedAcc = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Reversal Backlash Comensation.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example> 0 to 255</example>
        [DataMember]
        public Symbol<int> MSRevBacklash { get { return _MSRevBacklash; } set { _MSRevBacklash = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Input Filter Dead Range.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>0 to 10000[mV] / 0 to 20000[uA]</example>
        [DataMember]
        public Symbol<int> InpFilterDeadRange { get { return _InpFilterDeadRange; } set { _InpFilterDeadRange = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Type of Filter.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: Linear filter, 2: Nonlinear filter, 3: Low pass filter</example>
        [DataMember]
        public Symbol<byte> FilterType { get { return _FilterType; } set { _FilterType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Cut-off frequency for low pass filters.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>unit: Hz. 0 to 200</example>
        [DataMember]
        public Symbol<int> LpFilterCF { get { return _LpFilterCF; } set { _LpFilterCF = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Auto-Start Function.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: release, 2: blocked</example>
        [DataMember]
        public Symbol<byte> AutoStart { get { return _AutoStart; } set { _AutoStart = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Device Product Id.
        /// </summary>
        /// <remarks>The element type is string.</remarks>
        /// <example> LorvoRix</example>
        [DataMember]
        public Symbol<string> DeviceProductID { get { return _DeviceProductID; } set { _DeviceProductID = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Device Serial Number.
        /// </summary>
        /// <remarks>The element type is string.</remarks>
        /// <example> 43001</example>
        [DataMember]
        public Symbol<string> DeviceSerialNumber { get { return _DeviceSerialNumber; } set { _DeviceSerialNumber = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the hardware Version.
        /// </summary>
        /// <remarks>The element type is string.</remarks>
        /// <example> 1.0a</example>
        [DataMember]
        public Symbol<string> HWVersion { get { return _HWVersion; } set { _HWVersion = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the software Version.
        /// </summary>
        /// <remarks>The element type is string.</remarks>
        /// <example> 1.0a</example>
        [DataMember]
        public Symbol<string> SWVersion { get { return _SWVersion; } set { _SWVersion = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Serial Number of the driver card.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example> 324 to 65535</example>
        [DataMember]
        public Symbol<int> SNDriverCard { get { return _SNDriverCard; } set { _SNDriverCard = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Encoder Type: Undefined=0, Position from Encoder=1, Position Feedback failure=2.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: Position from Encoder, 2: Position feedback failure</example>
        [DataMember]
        public Symbol<byte> EncType { get { return _EncType; } set { _EncType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Positional Feedback Source: Undefined=0, Internal Encoder=1, External Encoder=2, None=3, Position feedback failure=4.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: Internal Encoder, 2: External Encoder, 3: None, 4: Position feedback failure</example>
        [DataMember]
        public Symbol<byte> PosFeedSource { get { return _PosFeedSource; } set { _PosFeedSource = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Part number of the plug-in device.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>500000</example>
        [DataMember]
        public Symbol<int> PNDevice { get { return _PNDevice; } set { _PNDevice = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Serial Number of the plug-in device.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>65000</example>
        [DataMember]
        public Symbol<int> SNDevice { get { return _SNDevice; } set { _SNDevice = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the StepMotor Type: Undefined=0, 1.8°/Step=1, 0.9°/Step=2.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: 1.8°/Step, 2: 0.9°/Step</example>
        [DataMember]
        public Symbol<byte> StepMotorType { get { return _StepMotorType; } set { _StepMotorType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Reference Run: Type: Undefined=0, Overtravel=1, Agains Stop=2 .
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: Driving until valve is in stop position, 2: Against stop</example>
        [DataMember]
        public Symbol<byte> RefRunType { get { return _RefRunType; } set { _RefRunType = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Reference Run Direction to initially define "0" Position.
        /// </summary>
        /// <remarks>The element type is byte.</remarks>
        /// <example>0: Undefined, 1: left, 2: right</example>
        [DataMember]
        public Symbol<byte> RefRunDir { get { return _RefRunDir; } set { _RefRunDir = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Motor Speed.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>50 to 40000</example>
        [DataMember]
        public Symbol<int> MotorSpdRefRun { get { return _MotorSpdRefRun; } set { _MotorSpdRefRun = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Motor Speed Change.
        /// </summary>
        /// <remarks>The element type is int.</remarks>
        /// <example>50 to 10000000 </example>
        [DataMember]
        public Symbol<int> MotorAccRefRun { get { return _MotorAccRefRun; } set { _MotorAccRefRun = value; } }
        /// <summary>
        /// <see cref="Symbol"/> Array representing the Trapezoidal Speed/Acc Curve
        /// </summary>
        /// <example>0 to 10000 </example>
        [DataMember]
        public Symbol<List<int>> MotorSpeedAccRefRun { get { return _MotorSpeedAccRefRun; } set { _MotorSpeedAccRefRun = value; } }
        /// <summary>
        /// <see cref="Symbol"/> representing the Max.Travel Dist.
        /// </summary>
        /// <remarks>The element type is Int32.</remarks>
        /// <example>0 to 2147483640 </example>
        [DataMember]
        public Symbol<int> MaxTravelDistSteps { get { return _MaxTravelDistSteps; } set { _MaxTravelDistSteps = value; } }

    }
}

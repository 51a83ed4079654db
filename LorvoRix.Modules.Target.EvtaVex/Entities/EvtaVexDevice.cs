/*
 * Device subclass that checks a configuration before it is downloaded and moves configuration and
 * operation values between item objects and a device over a communication channel, one symbol at a
 * time. Validation gathers warnings into a fault list and, if any exist, asks the user through a
 * message box whether to go on. ReadItem and WriteItem visit the symbols in a fixed order,
 * starting with the layer selection. A configuration write is enclosed by turning configuration
 * mode on and then off. Speed and acceleration pairs are unpacked from a combined symbol after
 * reading and packed back into it before writing.
 */
namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;

	using Microsoft.Practices.Prism.Events;
	using LorvoRix.Common;
	using LorvoRix.Common.Entities;
	using LorvoRix.Common.Exceptions;
	using LorvoRix.Common.Interfaces;
	using LorvoRix.Modules.Target.EvtaVex.Items;
	using LorvoRix.Modules.WPFMessageBox.Enums;
	using LorvoRix.Modules.WPFMessageBox.Views;



	/// <summary>
	/// The KnownType entry names this class so the data contract serializer accepts it where the
	/// base Device type is declared.
	/// </summary>
	[DataContract]
	[KnownType(typeof(EvtaVexDevice))]
	public class EvtaVexDevice : Device
	{
		private Object DataContext = null;

		public EvtaVexDevice(string id, Engine engine) :
				base(id, engine)
		{
		}

		/// <summary>
		/// Returns a new list holding the same configuration item references, so a caller can
		/// change the list without changing the device's own collection. The items themselves are
		/// still shared.
		/// </summary>
		public override List<Item> GetCalibrationItems()
		{

			List<Item> itemList = new List<Item>();

			itemList.AddRange(ConfigurationItems);

			return itemList;

		}


		/// <summary>
		/// Builds the list the same way from OperationItems.
		/// </summary>
		public override List<Item> GetOperationItems()
		{

			List<Item> itemList = new List<Item>();

			itemList.AddRange(OperationItems);

			return itemList;

		}


		public override void Persist(ICommunicationChannel channel)
		{
		}


			#region Validators

		/// <summary>
		/// Checks only the first configuration item and returns true without any check when there
		/// is none. A first item of another type throws InvalidCastException. Return value: true
		/// when there are no faults or the user answers Yes. No and Cancel both give false.
		/// </summary>
		public override bool ValidateCalibrationItems(AuthorizationLevel authLevel)
		{
			List<ConfigurationFault> faultArray = new List<ConfigurationFault>();

			EvtaVexConfigurationItem configItem = (EvtaVexConfigurationItem)this.ConfigurationItems.FirstOrDefault();

			if (configItem == null)
			{
				return true;
			}

			// At Expert level the travel distance check is skipped, but the digital input check
			// still runs.
			if (authLevel != AuthorizationLevel.Expert)
			{
				ValidateMaxTravelDistSteps(authLevel, configItem, faultArray);
			}

			ValidateDigitalInput(authLevel, configItem, faultArray);


			if (faultArray.Count == 0)
			{
				return true;
			}

			// Each fault description is placed on its own line, and the question is added after
			// the last one.
			string message = "";

			foreach (ConfigurationFault fault in faultArray)
			{
				message += fault.Description + "\n";
			}

			message += "Continue with download?";

			WPFMessageBoxResult result = WPFMessageBoxView.Show(message,
				"Confirmation"
				, WPFMessageBoxButtons.NoYesCancel);

			// Any answer other than Yes, including Cancel, counts as declining.
			return result == WPFMessageBoxResult.Yes;
		}

		/// <summary>
		/// Adds a warning when the controlling type is not PWMControlling, the start source is
		/// digital and DI1 is low-active run/stop. The label in the message is Voltage or Current
		/// for analog controlling, chosen by IsCurrentControlling, and PWM otherwise.
		/// </summary>
		private void ValidateDigitalInput(AuthorizationLevel authLevel, EvtaVexConfigurationItem configItem, List<ConfigurationFault> faultArray)
		{
			// der Digitale Input hat einizgen Einfluss auf den Start , DI1 Start befehl Low aktiv soll genommen werden obwohl der Control Typ auf PWM oder 4..20 ist 
			//(wenn der softwarestart deaktiviert ist und nur < sich zum steuern befindet) ... somit wuerde der Motor nicht laufen.. WARNUNG

		    if (configItem.ControllingType.Value != (int)ControllingType.PWMControlling
				&& configItem.StartSource.Value == (int)StartType.StartByDigital
				&& configItem.DI1RS.Value == (int)RunStopType.LowEqualActiveRunStop)
			{
				
				string controllingMessage = "";
				if (configItem.ControllingType.Value == (int)ControllingType.AnalogControlling)
				{
					if (configItem.IsCurrentControlling.Value == (byte)AnalogType.VoltageType)
					{
						controllingMessage = "Voltage";
					}
					else
					{
						controllingMessage = "Current";
					}
				}
				else
				{
					controllingMessage = "PWM";
				}

				// The fault is tied to the DI1RS symbol, so it refers to the setting that triggers
				// it.
				faultArray.Add(new ConfigurationFault { Symbol = configItem.DI1RS, Description = "The Controlling Type is set to " + controllingMessage + " and Digital Input start source is active with Low Equal Active Run/Stop.", Severity = ConfigurationFaultSeverity.Warning });

			}

		}

		/// <summary>
		/// For a linear motor, MaxTravelDistSteps must equal MSStepMode times 144.5 or times 1000.
		/// For a rotary motor it must equal MSStepMode times 50. Other motor types never fault.
		/// Example: MSStepMode 4 accepts 578 or 4000 when linear, and 200 when rotary.
		/// </summary>
		private void ValidateMaxTravelDistSteps(AuthorizationLevel authLevel, EvtaVexConfigurationItem configItem, List<ConfigurationFault> faultArray)
		{
			bool mstepIsOk = true;


			if (configItem.StepMotorType.Value == (int)StepMotorType.LinearMotor)
			{
				
				if ((configItem.MSStepMode.Value * 144.5 != configItem.MaxTravelDistSteps.Value)
						&& (configItem.MSStepMode.Value * 1000 != configItem.MaxTravelDistSteps.Value))
				{
					mstepIsOk = false;
				}
			}
			else if (configItem.StepMotorType.Value == (int)StepMotorType.RotaryMotor)
			{

				if (configItem.MSStepMode.Value * 50 != configItem.MaxTravelDistSteps.Value)
				{
					mstepIsOk = false;
				}
			}

			if (!mstepIsOk)
			{
				// The warning is tied to MSStepMode even though the value being judged is
				// MaxTravelDistSteps.
				faultArray.Add(new ConfigurationFault { Symbol = configItem.MSStepMode, Description = "The Maximum traveling distance has a non standard value.", Severity = ConfigurationFaultSeverity.Warning });
			}
		}
		#endregion


	#region encapsulateChannelAccess

		/// <summary>
		/// Public entry point that delegates to the overridable Persist.
		/// </summary>
		public void PersistItem(ICommunicationChannel channel)
		{
			Persist(channel);
		}

		/// <summary>
		/// Every channel read and write in this class goes through these two helpers.
		/// </summary>
		private void ReadSymbol(ICommunicationChannel channel, Symbol symbol)
		{
			channel.Read(symbol);
		}

		private void WriteSymbol(ICommunicationChannel channel, Symbol symbol)
		{
			channel.Write(symbol);
		}


		/// <summary>
		/// Reads the CAN and RS485 settings whatever layer is selected, whereas WriteItem sends
		/// only those of the selected layer.
		/// </summary>
		public void ReadItem(ICommunicationChannel channel, EvtaVexConfigurationItem item)
		{

			ReadSymbol(channel, item.SelectedLayer);            //muss zuerst gelesen werden
			ReadSymbol(channel, item.SelectedCanProtocol);
			ReadSymbol(channel, item.CanCommAdress);
			ReadSymbol(channel, item.CanCommBaudrate);
			ReadSymbol(channel, item.NewCanCommAdress);

			ReadSymbol(channel, item.SelectedRS485Protocol);
			ReadSymbol(channel, item.RS485CommAdress);
			ReadSymbol(channel, item.RS485CommBaudrate);
			ReadSymbol(channel, item.NewRS485CommAdress);


			ReadSymbol(channel, item.ControllingType);                         //weitere hardwareeinstellungen fuer controlling ... 
			ReadSymbol(channel, item.IsCurrentControlling);
			ReadSymbol(channel, item.SetPosInput);
			ReadSymbol(channel, item.DI2PWMDir);


			ReadSymbol(channel, item.UpperVoltLimit);
			ReadSymbol(channel, item.LowerVoltLimit);
			ReadSymbol(channel, item.UpperVWarningLimit);
			ReadSymbol(channel, item.LowerVWarningLimit);
			ReadSymbol(channel, item.UpperVErrorLimit);
			ReadSymbol(channel, item.LowerVErrorLimit);

			ReadSymbol(channel, item.Is420Controlling);

			ReadSymbol(channel, item.UpperCWarningLimit);
			ReadSymbol(channel, item.LowerCWarningLimit);
			ReadSymbol(channel, item.UpperCErrorLimit);
			ReadSymbol(channel, item.LowerCErrorLimit);


			ReadSymbol(channel, item.StartSource);                //Digitale Einstellungen
			ReadSymbol(channel, item.DI1RS);
			ReadSymbol(channel, item.DebounceTime);

			//Analoge Einstellungen und Digitale Ausgaenge
			foreach (Symbol theSymbol in item.CurveValueArr)
			{
				ReadSymbol(channel, theSymbol);
			}

			ReadSymbol(channel, item.DO1Error);
			ReadSymbol(channel, item.DO2Warning);
			ReadSymbol(channel, item.DO3Ready);
			ReadSymbol(channel, item.AnalogOutType);


			ReadSymbol(channel, item.MotorSettMotion);                     //Motorausgaenge
			ReadSymbol(channel, item.MotorSettIdle);
			ReadSymbol(channel, item.MSStepMode);

			ReadSymbol(channel, item.MotorSpeedAcc);
			// The combined symbol holds speed at index 0 and acceleration at index 1. These are
			// copied into separate symbols, and WriteItem packs them back before sending.
			item.MotorSpeed.Value = item.MotorSpeedAcc.Value[0];
			item.MotorAcc.Value = item.MotorSpeedAcc.Value[1];


			ReadSymbol(channel, item.MSRevBacklash);

			//Filtereinstellungen

			ReadSymbol(channel, item.InpFilterDeadRange);
			ReadSymbol(channel, item.FilterType);

			//Start Einstellungen      

			ReadSymbol(channel, item.AutoStart);

			//Hardware Komponenten

			ReadSymbol(channel, item.HWVersion);
			// Hardware version, software version and driver card serial number are read here but
			// never written by WriteItem.
			ReadSymbol(channel, item.SWVersion);
			ReadSymbol(channel, item.SNDriverCard);

			ReadSymbol(channel, item.EncType);

			//encoderabhaengig

			ReadSymbol(channel, item.PosFeedSource);                       //Position Einstellungen
		   
			ReadSymbol(channel, item.StepMotorType);                        //weitere Informationen ...


			ReadSymbol(channel, item.RefRunType);
			ReadSymbol(channel, item.RefRunDir);

			ReadSymbol(channel, item.MotorSpeedAccRefRun);
			// Unpacks the reference run pair with the same index layout as MotorSpeedAcc.
			item.MotorSpdRefRun.Value = item.MotorSpeedAccRefRun.Value[0];
			item.MotorAccRefRun.Value = item.MotorSpeedAccRefRun.Value[1];

			// Read last. ValidateMaxTravelDistSteps compares this value with MSStepMode.
			ReadSymbol(channel, item.MaxTravelDistSteps);
		}


		public void WriteItem(ICommunicationChannel channel, EvtaVexConfigurationItem item)
		{
			bool mIsStarted = false;        //Device-Status unbekannt

			if (mIsStarted)
			{
				WPFMessageBoxResult result = WPFMessageBoxView.Show("The Device has to be stopped before configuration can be done.\r\n" +
					"Press Ok to stop the device and continue sending the configuration",
					"Device not stoped!", WPFMessageBoxButtons.OKCancel);

				if (result == WPFMessageBoxResult.Ok)
				{
					WriteSymbol(channel, item.Stop);
				}
				else if (result == WPFMessageBoxResult.Cancel)
				{
					throw new Exception("Send to device aborted.");
				}
			}


			// Configuration mode is switched on before any setting is sent.
			item.IsConfigurationMode.Value = 1;

			try
			{
				WriteSymbol(channel, item.IsConfigurationMode);     //Configmode an
			}
			catch (CommunicationProtocolErrorException)
			{
				// A protocol error on entering configuration mode becomes a general Exception, so
				// nothing else is written.
				throw new Exception("Can't change configuration mode. The Device has to be stopped before configuration can be done.");
			}
			WriteSymbol(channel, item.SelectedLayer);           //muss vor anderen geschrieben werden, sonst falscher Speicherbereich
			// Only the protocol, address and baud rate of the selected layer are sent.
			if (item.SelectedLayer.Value == (int)Layer.CanLayer)
			{
				WriteSymbol(channel, item.SelectedCanProtocol);
				WriteSymbol(channel, item.CanCommAdress);
				WriteSymbol(channel, item.CanCommBaudrate);
				// The new address is sent only when the current address is non-zero and differs
				// from it. Example: current 5 and new 7 sends 7, while current 5 and new 5, or
				// current 0, sends nothing.
				if ((item.CanCommAdress.Value != 0) && (item.CanCommAdress.Value != item.NewCanCommAdress.Value))
				{
					WriteSymbol(channel, item.NewCanCommAdress);
				}
			}
			else if (item.SelectedLayer.Value == (int)Layer.RS485Layer)
			{
				{

					WriteSymbol(channel, item.SelectedRS485Protocol);
					WriteSymbol(channel, item.RS485CommAdress);
					WriteSymbol(channel, item.RS485CommBaudrate);
					if ((item.RS485CommAdress.Value != 0) && (item.RS485CommAdress.Value != item.NewRS485CommAdress.Value))
					{
						WriteSymbol(channel, item.NewRS485CommAdress);
					}
				}
			}

			// The motor type is sent only when it differs from its PreviousValue.
			if (item.StepMotorType.PreviousValue != item.StepMotorType.Value)
			{
				WriteSymbol(channel, item.StepMotorType);
			}

			WriteSymbol(channel, item.ControllingType);
			WriteSymbol(channel, item.IsCurrentControlling);

			WriteSymbol(channel, item.SetPosInput);

			WriteSymbol(channel, item.DI2PWMDir);


			WriteSymbol(channel, item.UpperVoltLimit);
			WriteSymbol(channel, item.LowerVoltLimit);
			WriteSymbol(channel, item.UpperVWarningLimit);
			WriteSymbol(channel, item.LowerVWarningLimit);
			WriteSymbol(channel, item.UpperVErrorLimit);
			WriteSymbol(channel, item.LowerVErrorLimit);

			WriteSymbol(channel, item.Is420Controlling);

			WriteSymbol(channel, item.UpperCWarningLimit);
			WriteSymbol(channel, item.LowerCWarningLimit);
			WriteSymbol(channel, item.UpperCErrorLimit);
			WriteSymbol(channel, item.LowerCErrorLimit);

			// When LinearOutputCurve is set, the curve points are sent unchanged.
			if (item.LinearOutputCurve)
			{
				foreach (Symbol theSymbol in item.CurveValueArr)
				{
					WriteSymbol(channel, theSymbol);
				}
			}
			else
			{
				// Otherwise each point's second element is overwritten with its index times 10
				// before sending. Points 0, 1 and 3 get 0, 10 and 30.
				for (int i = 0; i < item.CurveValueArr.GetLength(0); i++)
				{
					item.CurveValueArr[i].Value[1] = i * 10;
					WriteSymbol(channel, item.CurveValueArr[i]);
				}
			}

			WriteSymbol(channel, item.StartSource);                 //Digitale Einstellungen
			WriteSymbol(channel, item.DI1RS);
			WriteSymbol(channel, item.DebounceTime);

			WriteSymbol(channel, item.DO1Error);                  //Digitale Ausgaenge
			WriteSymbol(channel, item.DO2Warning);
			WriteSymbol(channel, item.DO3Ready);

			WriteSymbol(channel, item.AnalogOutType);             //Auswahl des Analog Ausgangs

			WriteSymbol(channel, item.MotorSettMotion);
			WriteSymbol(channel, item.MotorSettIdle);
			WriteSymbol(channel, item.MSStepMode);

			// Packs the separately edited speed and acceleration back into the combined symbol
			// before sending it.
			item.MotorSpeedAcc.Value[0] = item.MotorSpeed.Value;
			item.MotorSpeedAcc.Value[1] = item.MotorAcc.Value;

			WriteSymbol(channel, item.MotorSpeedAcc);
			WriteSymbol(channel, item.MSRevBacklash);

			WriteSymbol(channel, item.InpFilterDeadRange);
			WriteSymbol(channel, item.FilterType);

			WriteSymbol(channel, item.AutoStart);

			//Hardware Komponenten

			WriteSymbol(channel, item.EncType);
			WriteSymbol(channel, item.PosFeedSource);

			WriteSymbol(channel, item.RefRunType);
			WriteSymbol(channel, item.RefRunDir);

			// Packs the reference run speed and acceleration in the same layout.
			item.MotorSpeedAccRefRun.Value[0] = item.MotorSpdRefRun.Value;
			item.MotorSpeedAccRefRun.Value[1] = item.MotorAccRefRun.Value;
			WriteSymbol(channel, item.MotorSpeedAccRefRun);
			WriteSymbol(channel, item.MaxTravelDistSteps);

			// Configuration mode is switched off last. If any earlier write throws, this closing
			// write is not reached.
			item.IsConfigurationMode.Value = 0;
			WriteSymbol(channel, item.IsConfigurationMode);       //config aus
		}


		/// <summary>
		/// Reads a status snapshot: supply voltage and current, board temperature, mode, status,
		/// homing state, warnings and errors. It does not switch configuration mode.
		/// </summary>
		public void ReadItem(ICommunicationChannel channel, EvtaVexOperationItem item)
		{

			ReadSymbol(channel, item.SupplyVoltage);
			ReadSymbol(channel, item.SupplyCurrent);
			ReadSymbol(channel, item.TemperatureOfPcb);

			ReadSymbol(channel, item.SystemMode);
			ReadSymbol(channel, item.SystemStatus);
			ReadSymbol(channel, item.HomingStatus);
			ReadSymbol(channel, item.Warnings);
			ReadSymbol(channel, item.Errors);

		}



		public void WriteItem(ICommunicationChannel channel, EvtaVexOperationItem item)
		{
		}


	#endregion

	}
}

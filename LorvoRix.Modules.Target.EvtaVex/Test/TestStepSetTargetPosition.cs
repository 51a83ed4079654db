/*
 * A test step that turns a target given in steps, percent or degrees into a step count relative to
 * maxSteps, then writes it as text to one symbol over the channel.
 */
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.TestEngine;

namespace LorvoRix.Modules.Target.EvtaVex.Test
{
    public class TestStepSetTargetPosition : TestStepExecuteCommand
    {
        public enum PositionUnit
        {
            Step,
            Procent,
            Degree,
        }

        Symbol _symbol;
        PositionUnit _unit;
        int _targetPosition;
        int _maxSteps;

        public TestStepSetTargetPosition(Symbol symbol, int targetPosition, int maxSteps, PositionUnit unit)
        {
            _symbol = symbol;
            _unit = unit;
            _maxSteps = maxSteps;
            _targetPosition = targetPosition;
        }

        /// <summary>
        /// Returns false without writing only for a PositionUnit value outside the three defined
        /// members; otherwise it writes the symbol and returns true.
        /// </summary>
        public override bool PerformCommand(ICommunicationChannel channel)
        {
            int position = 0;
            switch (_unit)
            {
                case PositionUnit.Degree:
                    position = (int)System.Math.Round(convertFromDegree(_targetPosition, 0.0, _maxSteps));
                    break;
                case PositionUnit.Procent:
                    position = (int)System.Math.Round(convertFromProcent(_targetPosition, 0.0, _maxSteps));
                    break;
                case PositionUnit.Step:
                    // Step targets are capped at maxSteps but not raised from below. With a
                    // maximum of 20000, a target of 25000 becomes 20000, while -5 passes through
                    // unchanged.
                    position = System.Math.Min(_targetPosition, _maxSteps);
                    break;
                default:
                    return false;
            }
            _symbol.SetValue(position.ToString());
            channel.Write(_symbol);

            return true;
        }

        private double convertFromProcent(double val, double valMin, double valMax)
        {
            LinearFunctionConverter l = new LinearFunctionConverter();
            // Convert.ToInt32 rounds the converter's result to the nearest integer, ties to even,
            // so the Math.Round in PerformCommand has nothing left to round.
            return System.Convert.ToInt32(l.ConvertBack(val, valMin, valMax, 0, 100));
        }

        private double convertFromDegree(double val, double valMin, double valMax)
        {
            LinearFunctionConverter l = new LinearFunctionConverter();
            return System.Convert.ToInt32(l.ConvertBack(val, valMin, valMax, 0, 90));
        }

    }
}

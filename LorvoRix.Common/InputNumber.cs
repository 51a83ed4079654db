namespace LorvoRix.Common
{
    /// <summary>
    /// A discrete input, numbered as the device's input selection symbols number them (1 to 5).
    /// The screens name the inputs in their own words; those names stand for the same values.
    /// </summary>
    public enum InputNumber
    {
        Inp1 = 1,
        Inp2 = 2,
        Inp3 = 3,
        Inp4 = 4,
        Inp5 = 5,

        Input1 = Inp1, Input2 = Inp2, Input3 = Inp3, Input4 = Inp4, Input5 = Inp5,
        Input_1 = Inp1, Input_2 = Inp2, Input_3 = Inp3, Input_4 = Inp4, Input_5 = Inp5,
        Din1 = Inp1, Din2 = Inp2, Din3 = Inp3, Din4 = Inp4, Din5 = Inp5,
        InputNumber01 = Inp1, InputNumber02 = Inp2, InputNumber03 = Inp3, InputNumber04 = Inp4, InputNumber05 = Inp5
    }
}

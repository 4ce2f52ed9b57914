/*
 * A named float holder; DpadAxis sets its Value to -1, 0 or 1.
 */
namespace CnControls 
{
    public class VirtualAxis
    {
        public VirtualAxis(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public float Value { get; set; }
    }
}

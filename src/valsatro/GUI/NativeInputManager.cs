/*
 * A script that, on every tick, samples controls 0 to 254 and counts in InputHoldLengths how many
 * ticks in a row each one has read away from 127. It also disables each control whose
 * InputBlockDelays entry is negative, counting that entry up toward zero. The static query methods
 * read these counts, so their answers change once per tick.
 */
using System.Windows.Forms;
using GTA;
using GTA.Native;

namespace valsatro.GUI
{
    internal class NativeInputManager : Script
    {
        public NativeInputManager()
        {
            Tick += OnTick;
        }

        private void OnTick(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 255; i++)
            {
                int value = Function.Call<int>((Hash)0xD95E79E8686D0A47, 0, i) - 127;      

                if (value < 0 || value > 0)
                    InputHoldLengths[i]++;
                else
                    InputHoldLengths[i] = 0;
                if (InputBlockDelays[i] < 0)
                {
                    Function.Call((Hash)0xFE99B66D079CF6BC, 0, i);
                    InputBlockDelays[i]++;
                }
            }
        }
        public static int[] InputHoldLengths = new int[255];
        public static int[] InputBlockDelays = new int[255];
        public static void DisableControlForTicks(int index, int disableTicks)
        {
            InputBlockDelays[index] = -disableTicks;
        }
        public static bool IsControlHeldDown(int index, int holdLength)
        {
            return (InputHoldLengths[index] > holdLength);
        }
        public static bool IsControlJustPressed(int index)
        { 
            return (InputHoldLengths[index] == 1);
        }
        public static bool IsControlJustPressedAndHold(int index,int holdLength)
        {
            // With holdLength 20 this is true on tick 1, then on ticks 24, 28, 32 and so on while
            // the control stays held.
            return (InputHoldLengths[index] == 1 || (InputHoldLengths[index] > holdLength && InputHoldLengths[index] % 4 == 0));
        }
    }

}

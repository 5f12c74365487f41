/*
 * Names a sprite by package and ID, the pair DrawSpriteCentered passes to natives. GetSize asks a
 * native for a Vector3 about that pair.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace valsatro.GUI
{
    public class SpriteDefinition
    {
        public string Package;
        public string ID;
        public SpriteDefinition(string _package, string _id)
        {
            Package = _package;
            ID = _id;
        }
        public Vector3 GetSize()
        {
            return Function.Call<Vector3>((Hash)0x35736EE65BD00C11, Package, ID);
        }
    }
}

// Stand-in for the engine sound of Edy's Vehicle Physics (EVP.VehicleAudio), which no registry
// serves: a Behaviour whose enabled the game turns off; it makes no sound.
using UnityEngine;

namespace EVP
{
    public class VehicleAudio : Behaviour { }
}

// Stand-ins for the VR One SDK's image effects (BlackSmearCorrection and
// BlackSmearCorrectionSetupZone): plain components; only their being enabled matters here.
using UnityEngine;

public class BlackSmearCorrection : MonoBehaviour
{
}

public class BlackSmearCorrectionSetupZone : MonoBehaviour
{
}

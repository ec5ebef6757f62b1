/*
 * Syncs an avatar's head rotation over Photon: the owning client writes it in
 * OnPhotonSerializeView, and other clients read it into correctPlayerRot, which Update eases the
 * head toward.
 */
using UnityEngine;

public class NetworkCharacter : Photon.MonoBehaviour 
{	
    Quaternion correctPlayerRot;
    
    public GameObject head;

    float resetRotationCountdown = 25f;

    public static string debugText;
    public static string debugTextLog;

    void Update()
    {
        if (!photonView.isMine)
        {
            // Moves 10% of the remaining angle each frame and drops roll, keeping only pitch and
            // yaw.
            head.transform.rotation = Quaternion.Lerp(head.transform.rotation, Quaternion.Euler(new Vector3(correctPlayerRot.eulerAngles.x, correctPlayerRot.eulerAngles.y, 0)), 0.1f);

            resetRotationCountdown -= Time.deltaTime;
            // Every 25 seconds the target falls back to identity until the next received update
            // replaces it.
            if (resetRotationCountdown <= 0f)
            {
                correctPlayerRot = Quaternion.identity;
                resetRotationCountdown = 25f;
            }

        }
    }

    // Sends the head rotation across
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            // Writer and reader must handle the same single Quaternion in the same order.
            stream.SendNext(head.transform.rotation);
        }
        else
        {
            correctPlayerRot = (Quaternion)stream.ReceiveNext();
        }

    }
    private void OnGUI()
	{
	}    
}

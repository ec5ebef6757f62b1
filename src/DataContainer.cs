/*
 * Keeps a movie path and type alive across scene loads.
 */
using UnityEngine;

public class DataContainer : MonoBehaviour {

    public string movieFile;
    public string movieType;

    void Awake() {
        DontDestroyOnLoad(this);
    }
    
    void Start() {
    }

}

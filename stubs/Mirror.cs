// Stand-in for Mirror: the scene sets which ship is the local player.
namespace Mirror
{
    public class NetworkBehaviour : UnityEngine.MonoBehaviour
    {
        public bool isLocalPlayer;
    }
}

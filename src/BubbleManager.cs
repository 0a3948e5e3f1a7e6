/*
 * An empty component; the MainPlayScene setup in the host assigns one to the end dialog's mngr
 * field.
 */
using UnityEngine;

public class BubbleManager : MonoBehaviour {

}

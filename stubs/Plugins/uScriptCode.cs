// Stands in for uScript's uScriptCode (visual scripting plug-in): the base of generated graphs, used only as a type.
using UnityEngine;

public class uScriptCode : MonoBehaviour
{
}

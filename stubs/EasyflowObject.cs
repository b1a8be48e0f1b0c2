// Stand-in for the EasyFlow occlusion plug-in's marker component: it has no body here.
using UnityEngine;

public class EasyflowObject : MonoBehaviour { }

// Stand-in for Reporter, the in-game log viewer plug-in: the object GameManager finds and destroys
// when enableReporter is off. It shows nothing here.
using UnityEngine;

public class Reporter : MonoBehaviour
{
}

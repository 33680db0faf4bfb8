using UnityEngine;



/// <summary>
/// Hits are copied here so they can be ranked nearest first by index.
/// </summary>
struct casthit
{
    public int index; //The distance order 0 1 2 3....
    public float distance;//The distance from the camera to the object
    public string name;//The object name 
}

/*
 * An empty component that the host adds to the water object beside GerstnerDisplace.
 */
using UnityEngine;

public class WaterBase : MonoBehaviour
{}

/*
 * Inherits the displacement keyword switching unchanged and adds no members of its own.
 */
using UnityEngine;

[RequireComponent (typeof (WaterBase))]
[ExecuteInEditMode]
public class GerstnerDisplace : Displace
{}

/*
 * Holds one inspector reference, targetpos, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Respawner : MonoBehaviour
{
    public GameObject  targetpos;
 }

/*
 * Holds references to a coin Text and its Animator, and has no methods of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCoin : MonoBehaviour
{
    public Text txtCoin;
    public Animator ani;
}

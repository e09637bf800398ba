using UnityEngine;

/// <summary>
/// Ammo pickup on the Ammor layer; the player takes it on contact.
/// </summary>
public class Ammor : Item {

    /// <summary>
    /// Percentage of the gun's bulletMax that PlayerController.GetAmmor refills.
    /// </summary>
    public int amountAmmor;
}

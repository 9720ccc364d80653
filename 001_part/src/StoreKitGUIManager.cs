/*
 * Declares an empty MonoBehaviourGUI subclass that adds nothing to its inherited behaviour.
 */
using Prime31;


public class StoreKitGUIManager : MonoBehaviourGUI
{
}

namespace ObleZo.Utilities.Memento;

/// <summary>
/// Caretaker of saved states (memento pattern); the service registers one shared instance.
/// </summary>
public class CareTakerManager
{
}

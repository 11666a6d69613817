/// <summary>
/// Inventory item kinds; NONE comes first, so it is zero and the default value of the enum.
/// </summary>
public enum ItemType
{
    NONE,
    Firegun,
    Melee,
    Ammo,
    Flashlight,
    FlashlightBatteries,
    DigitalCamera,
    Medikit,
    Eatable,
    Key,
    MainDoorKey,
    UpperRoomKey,
    GarageKey,
    BackDoorKey,
    OnlyExamination,
    lighter,
    Jack,
    Tyre,
    WaterBottle,
    C4,
    BloodyHammer
}

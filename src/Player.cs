/// <summary>
/// The local player. UserMod carries the car picked for the next race (equipParts).
/// </summary>
public class Player
{
    private static Player instance;

    public UserModel UserMod = new UserModel();

    public Player()
    {
        UserMod.equipParts = new EquipPart();
    }

    public static Player GetInstance()
    {
        if (instance == null)
        {
            instance = new Player();
        }
        return instance;
    }
}

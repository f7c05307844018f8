/// <summary>
/// Holds a user's id and name, plus one EquipPart reached through equipParts.
/// </summary>
public class UserModel
{ //用户类  
    private EquipPart _equipParts;
    public string id { get; set; }//用户id  
    public string name { get; set; }//用户名称

    //用户装备信息
    public EquipPart equipParts
    {
        get { return _equipParts; }
        set { _equipParts = value; }
    }

}

public class PartModel
{ //道具类  
    /// <summary>
    /// Nothing is set by the constructor, so the ids start at 0 and meshName starts at null.
    /// </summary>
    public int itemId { get; set; }//id  
    public string meshName { get; set; }//名称  
    public int itemLevel { get; set; }//等级

    public PartModel()
    {
    }
}

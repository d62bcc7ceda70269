// Token: 0x0200004A RID: 74
public class CarData
{
    // Token: 0x040001FC RID: 508
    public string carName;

    // Token: 0x040001FD RID: 509
    public UnLockType unLockType;

    // Token: 0x040001FE RID: 510
    public float price;
}

// Token: 0x0200003F RID: 63
public class MapData
{
    // Token: 0x0400015F RID: 351
    public string mapName;

    // Token: 0x04000160 RID: 352
    public UnLockType unLockType;

    // Token: 0x04000161 RID: 353
    public float price;
}

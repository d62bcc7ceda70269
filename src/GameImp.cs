/*
 * Handles purchase and reward results for the game. Reward and Pay run the pending callback once
 * and then clear it; Payed routes to Pay, whose two branches behave the same for any item id.
 * Owned applies owned items: the VIP item flags the player, removes ads and unlocks car vipCar,
 * the gift item unlocks every car, and each car id unlocks its own index.
 */
using UnityEngine;

public class GameImp : GameInterface
{
		//////////////////// items  begin///////////////////////////
		public const string vipClub        = "tm.vipclub";
		public const string superGift        = "tm.supergift";
		public const string car0           = "vespa";
		public const string car1           = "cbz";
		public const string car2           = "zx";
		public const string car3           = "frodx";
		public const string car4           = "kawasaki";
		public const string car5           = "atil";
		public const string car6           = "xlc";
		public const string car7           = "sfz";
		/// <summary>
		/// Index into CarManagerLc's car list that the VIP item unlocks; 7 is the same slot that
		/// car7 unlocks.
		/// </summary>
		public static int vipCar = 7;
		//////////////////// items  end///////////////////////////
		public GameImp(){
		}
		
		public override void Reward(string rewardItem)
		{
			// Clearing after the call means a second reward message with no new callback set does
			// nothing.
			if(rewardAction!=null)
			{
				rewardAction();
				rewardAction=null;
			}
		}
		
		public override void Payed(string payItem)
		{
			Pay(payItem);
		}
		
		public override void Pay(string payItem)
		{
			switch(payItem)
			{
			case vipClub:
			case superGift:
					if(payAction!=null)
					{
						payAction();
						payAction=null;
					}
					break;
                default:
                    if (payAction != null)
                    {
                        payAction();
                        payAction = null;
                    }
                break;
			}	
		}
		
		public override void Owned(string ownedItem)
		{
			switch(ownedItem)
			{
			case vipClub:
				PlayerManagerLc.Instance().player.IsVipClub = true;
				AdsManager.SetRemoveAds(true);
				CarManagerLc.Instance().cars[vipCar].Locked = false;
				break;
			case superGift:
				PlayerManagerLc.Instance().player.IsGetedSuperGift = true;
				AdsManager.SetRemoveAds(true);
				// Unlocks by index through the whole list, so cars beyond index 7 are included
				// too.
				for (int c = 0; c < CarManagerLc.Instance().cars.Count; c++) 
				{
					CarManagerLc.Instance().cars[c].Locked = false;
				}
				break;
			case car0:
				CarManagerLc.Instance().cars[0].Locked =false;
				break;
			case car1:
				CarManagerLc.Instance().cars[1].Locked =false;
				break;
			case car2:
				CarManagerLc.Instance().cars[2].Locked =false;
				break;
			case car3:
				CarManagerLc.Instance().cars[3].Locked =false;
				break;
			case car4:
				CarManagerLc.Instance().cars[4].Locked =false;
				break;
			case car5:
				CarManagerLc.Instance().cars[5].Locked =false;
				break;
			case car6:
				CarManagerLc.Instance().cars[6].Locked =false;
				break;
			case car7:
				CarManagerLc.Instance().cars[7].Locked =false;
				break;
			}
		}
		
}

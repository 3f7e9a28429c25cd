/*
 * Checks the player's current car against a set of optional requirements two seconds after start
 * and completes missionId only if every enabled one holds. The current car name from the user data
 * looks up that car's record in the game data, and the record supplies the paint, wheel and level
 * being tested. A requirement whose flag is false is skipped. Nothing completes, and the check
 * does not run again, if any enabled requirement fails.
 */
using UnityEngine;

public class CarNeedDetect : EasyPrefabExData
{
      public bool needCar = false;
      public string CarName = string.Empty;

      public bool needPaint = false;
      public int paintId = 1;

      public bool needWheel = false;
      public int wheelId = 1;

      public bool needFullLevel = false;

      public int missionId = 2;

      void Start()
      {
            // The check runs once, two seconds after Start, through Invoke by method name.
            Invoke("Detect", 2);
      }

      void Detect()
      {
            GameDataEditor.GDECarData gdecard;
            Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowcar, out gdecard);
            bool canComplete = true;

            if (needCar && Main.Sington().GetUserData().nowcar != CarName)
                  canComplete = false;
            // The paint and wheel tests are substring matches on the key: with paintId 3 the
            // current paint key must contain "Paint3".
            if (needPaint && !gdecard.nowpaint.Key.Contains("Paint" + paintId))
                  canComplete = false;
            if (needWheel && !gdecard.nowwheel.Key.Contains("Wheel" + wheelId))
                  canComplete = false;
            // Full level means a level of exactly 5.
            if (needFullLevel && gdecard.nowLevel != 5)
                  canComplete = false;
            if (canComplete)
            {
                  CarParkGameRule.single.CompleteInGameMission(missionId);
            }
      }

      public override void GetExData ()
      {
            base.GetExData();
            RegisterValue(needCar, "needCar");
            RegisterValue(CarName, "CarName");

            RegisterValue(needPaint, "needPaint");
            RegisterValue(paintId, "paintId");

            RegisterValue(needWheel, "needWheel");
            RegisterValue(wheelId, "wheelId");

            RegisterValue(needFullLevel, "needFullLevel");
            RegisterValue(missionId, "missionId");
      }
}

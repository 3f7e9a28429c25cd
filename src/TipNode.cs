/*
 * After delayTime, shows a tip outside this node's hierarchy and sets TimeManager.scale to 0. One
 * second later it accepts input, and the next left click completes the node, which hides the tip,
 * moves it back under this node and restores the scale to 1.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EventCenter;

public class TipNode : MissionNode
{
      public bool readOver;
      public GameObject tip;
      public float delayTime = 1f;

      public override void MissionInit ()
      {
            base.MissionInit();
            tip.SetActive(false);
      }

      [ContextMenu("start")]
      public override void MissionStart ()
      {
            base.MissionStart();
            isActive = true;
            name = nodeName + "--Running...";
            Invoke("ShowTip", delayTime);
      }

      void ShowTip ()
      {
            // Reparenting to the root's parent takes the tip out of this node's hierarchy while it
            // shows; MissionComplete puts it back under this node.
            tip.transform.parent = transform.root.parent;

            tip.SetActive(true);

            TimeManager.scale = 0;

            // The true argument makes this delay ignore Unity's time scale; readOver blocks clicks
            // during the first second.
            DOVirtual.DelayedCall(1f, ReadOver, true);
      }
      void ReadOver ()
      {

            readOver = true;
      }

      void Update ()
      {
            if (readOver)
            {
                  if (Input.GetMouseButtonDown(0))
                  {
                        MissionComplete();
                        // Clearing readOver makes one click complete the node only once.
                        readOver = false;
                  }
            }
      }

      public override void MissionComplete ()
      {
            tip.SetActive(false);
            tip.transform.parent = transform;

            TimeManager.scale = 1f;

            base.MissionComplete();
      }
}

/*
 * Pools TileTween instances so a tile move reuses an idle tween instead of creating a new one each
 * time. Tutorial play and the four regular play modes keep separate pools, each filled from its
 * own prefab. A new instance is cloned at the selected tile's position, parented under this
 * controller and added to its pool only when every pooled tween is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileTweenController : MonoBehaviour
{
    public TileTween UserPlayTileTween;
    public TileTween TutorialPlayTileTween;
    List<TileTween> TutorialPlayTileTweenList = new List<TileTween>();
    List<TileTween> UserPlayTileTweenList = new List<TileTween>();
    public void MoveTile(Tile selectedTile, Tile targetTile, bool toBlankTile, float delay, float timeDuration)
    {
        bool check = false;
        // A play mode other than the five checked here moves nothing, since neither branch runs.
        if (Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.TutorialPlay)
        {
            foreach (TileTween t in TutorialPlayTileTweenList)
            {
                // The first tween with IsActive false is reused, and the break stops one move from
                // being handed to several idle tweens.
                if (!t.IsActive)
                {
                    check = true;
                    t.MoveTile(selectedTile, targetTile, toBlankTile, delay, timeDuration);
                    break;
                }
            }
            if (!check)
            {
                // Reached only when no pooled tween is idle, so the pool grows to the largest
                // number of moves running at once.
                TileTween instance = Instantiate(TutorialPlayTileTween, selectedTile.transform.position, Quaternion.identity);
                instance.transform.parent = this.transform;
                instance.MoveTile(selectedTile, targetTile, toBlankTile, delay, timeDuration);
                TutorialPlayTileTweenList.Add(instance);
            }
        }
        else if ((Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.DefaultMode) || (Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.CountMode) || (Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.TimerMode) || (Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.AutoPlay))
        {
            foreach (TileTween t in UserPlayTileTweenList)
            {
                if (!t.IsActive)
                {
                    check = true;
                    t.MoveTile(selectedTile, targetTile, toBlankTile, delay, timeDuration);
                    break;
                }
            }
            if (!check)
            {
                TileTween instance = Instantiate(UserPlayTileTween, selectedTile.transform.position, Quaternion.identity);
                instance.transform.parent = this.transform;
                instance.MoveTile(selectedTile, targetTile, toBlankTile, delay, timeDuration);
                UserPlayTileTweenList.Add(instance);
                Debug.Log("dl;,d;lk,r;lghrh ::   " + delay);
            }
        }
    }

}

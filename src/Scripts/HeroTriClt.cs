/*
 * Trigger and collision callbacks for the hero. Touching a spawned bullet or life pickup removes
 * it from its spawner's list, destroys it, plays a sound and changes life by one. Landing on the
 * base or next cube puts the hero back into the run state.
 */
using UnityEngine;

public class HeroTriClt : MonoBehaviour
{
    void OnTriggerEnter(Collider collider)
    {
        // Unity names instantiated copies with a (Clone) suffix, so this matches spawned bullets.
        if (collider.gameObject.name == "Bullet(Clone)") {
            CreateBulletRandom._instance.allBulletArray.Remove(collider.gameObject);
            Destroy(collider.gameObject);
            GameMusicManger._instance.PlayMusic (MusicType.Hurt);
            GameManager._instance.OffsetLife(-1);
        }
        else if (collider.gameObject.name == "Life(Clone)") {
            CreateLifeRandom._instance.allLifeArray.Remove(collider.gameObject);
            GameMusicManger._instance.PlayMusic (MusicType.GetLove);
            Destroy(collider.gameObject);
            GameManager._instance.OffsetLife(1);
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.name == "BaCube") {
            GameManager._instance.SetHeroState(HeroState.run);

        }
        // Landing on CubeNext only ends a jump, while contact with BaCube resets to run in any
        // state.
        if ((collisionInfo.gameObject.name == "CubeNext") && (GameManager._instance.GetHeroState() == HeroState.Jump)){
            GameManager._instance.SetHeroState(HeroState.run);
        }
    }
}

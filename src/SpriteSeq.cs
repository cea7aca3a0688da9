/*
 * Animates a player's image through a sprite sequence that repeats playCount times, with an
 * optional sound for each repeat. Reset binds the player and restarts the timing. Tick is then
 * called each frame: it picks the frame from the fraction of flexDuration that has passed, and
 * returns true once every repeat has ended or an exception occurs.
 */
using System;
using UnityEngine;

public class SpriteSeq : HCRunnable {
    protected float elapsed = 0f;
    protected HCSound[] sounds = null;
    protected bool soundPlayed = false;
    // NOTE: reset MUST be called by the user of SpriteSeq
    protected Player player = null;
    protected int iteration = 1;

    public SpriteSeq(string name, int playCount, float durInSecs, Sprite[] sprites, string soundName, float soundEmitTime) {
        this.name = name;
        this.playCount = playCount;
        this.durInSecs = durInSecs;
        this.sprites = sprites;
        this.soundName = soundName;
        this.soundEmitTime = soundEmitTime;
        if (soundName != null && soundName != String.Empty) {
            // One sound per repeat; Tick indexes this array by iteration - 1, so each cycle plays
            // its own instance.
            sounds = new HCSound[playCount];
            for (int i = 0; i < playCount; i++) {
                sounds[i] = HCSound.Make(soundName, SingletonViewBase<Table>.i.soundTrash, 0f, false);
            }
        }
        // flexDuration is the cycle length used for all timing, computed from durInSecs and the
        // animation setup's minSpeed and maxSpeed; Reset computes it again so later speed settings
        // take effect.
        flexDuration = new HCDurationFlexible(
            durInSecs,
            SingletonSerialize<HCAnimationSetup>.i.minSpeed,
            SingletonSerialize<HCAnimationSetup>.i.maxSpeed
        ).TimeNeeded();
    }

    public string name { get; protected set; }
    public int playCount { get; protected set; }
    public float durInSecs { get; protected set; }
    public Sprite[] sprites { get; protected set; }
    public float flexDuration { get; protected set; }
    public string soundName { get; protected set; }
    public float soundEmitTime { get; protected set; }

    public void Reset(Player p) {
        player = p;
        elapsed = 0;
        iteration = 1;
        soundPlayed = false;
        // recalculate the item's flexible duration
        flexDuration = new HCDurationFlexible(
            durInSecs,
            SingletonSerialize<HCAnimationSetup>.i.minSpeed,
            SingletonSerialize<HCAnimationSetup>.i.maxSpeed
        ).TimeNeeded();
    }

    public string Name() {
        return name;
    }

    public bool Tick() {
        try {
            float f = elapsed / flexDuration;
            int i;
            // The frame index scales the elapsed fraction to the sprite count: with 8 sprites,
            // flexDuration 2 and elapsed 0.9, f is 0.45 and the index is floor(3.6) = 3; at
            // elapsed 2.1 it would be 8, clamped to 7.
            i = Mathf.FloorToInt(sprites.Length * f);
            if (i >= sprites.Length) {
                i = sprites.Length - 1; // avoid index out of range at the end
            }
            if (sprites[i] != null) {
                player.playerImage.sprite = sprites[i];
            }
            elapsed += Time.deltaTime;
            float et = elapsed / flexDuration;
            // soundEmitTime is compared with the elapsed fraction, so it marks a point within the
            // cycle, e.g. 0.5 for halfway; soundPlayed limits the sound to once per cycle.
            if (soundName != string.Empty && !soundPlayed && et >= soundEmitTime && sounds != null) {
                sounds[iteration - 1].Play();
                soundPlayed = true;
            }
            if (CycleFinished()) {
                iteration++;
                // After the last cycle, iteration goes past playCount and elapsed is not reset, so
                // Finished stays true.
                if (iteration <= playCount) {
                    elapsed = 0f; // starting next cycle
                    soundPlayed = false;
                }
            }
        } catch (Exception ex) {
            Log.InfoServer("Exception in SpriteSeq " + name + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            // returning true means "abort now"
            return true;
        }
        return Finished();
    }

    // -- runnable interface --

    public bool Finished() {
        return CycleFinished() && (iteration > playCount);
    }

    public float TimeNeeded() {
        return flexDuration;
    }

    // -- spriteseq interface --

    public bool CycleFinished() {
        // With no player or no sprites the cycle counts as done at once; for a user player every
        // Tick completes a cycle, so playCount 2 finishes in two ticks.
        return (player == null) || (sprites == null) || (sprites.Length <= 0) ||
            // if the player is a user, the cycle counts as finished right away
            player.isUser || elapsed >= flexDuration;
    }
}

/*
 * Draws one enemy per call into a SpriteBatch the caller supplies, choosing the picture from the
 * enemy's type, activity state, facing, animation and hurt timers, movement mode and a few
 * per-type flags. Draw first paints the two particle emitters, then a single switch on EnemyType
 * picks the frame. Several types also paint an afterimage trail from three stored earlier
 * positions with their own transparent colours, a boss health meter through DrawHealthMeter, or
 * their list of Enemy_Shot projectiles. The method never changes the timers, positions or flags it
 * reads; it writes back lastEnemyTexture, a texture recorded for the frame, and in the cannon boss
 * case the drawColor field. Facing is shown by picking separate left and right textures: each draw
 * passes SpriteEffects.None, no rotation and a zero origin.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Nasty
{
    public partial class Enemy
    {
        /// <summary>
        /// Declared virtual, so a derived enemy type can replace or extend all of this drawing.
        /// SpriteBatch.Draw requires Begin to have been called on the batch, so this must run
        /// between the caller's Begin and End. The order of draw calls inside each case sets the
        /// stacking: each call passes layer depth 0, so whatever is drawn later lands on top unless
        /// the batch was begun in a depth-sorting mode.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The particle emitters are drawn before the switch, for every enemy type and in every
            // state, so they stay visible after the enemy itself stops being drawn. Because they
            // come first, the enemy sprite painted afterwards covers them wherever the two
            // overlap.
            particles.Draw(spriteBatch);
            // Warp particles follow the ordinary particles, so they are laid over them but still
            // sit under the enemy body drawn by the switch below.
            warpParticles.Draw(spriteBatch);
            // Each case handles one enemyType, and a few share a case by falling through. An enemy
            // type with no case here gets only the particles. Most cases draw their body only
            // while currentState is Active. The parts drawn outside that test are the projectile
            // loops of several types, the DoomBoltBoss meter and shots, and the DoomBolt warp-in
            // and warp-out fades.
            switch(EnemyType)
            { 
                // AngryGuy draws no trail and has no hurt tint: the body is always drawn white,
                // whatever hurtAnimationTimer holds.
                case enemyType.AngryGuy:
                    if(currentState == enemyState.Active)
                    {
                       // lastEnemyTexture is set to the first right-facing frame before facing or
                       // frame are chosen. It therefore names the type's base look rather than the
                       // exact picture drawn, even when the left-facing or a later frame is the
                       // one shown.
                       lastEnemyTexture = angryGuyTextureRight1;
                        // A positive X in enemyDirection selects the right-facing frames. Zero or
                        // negative falls to the left-facing set, so an AngryGuy with an X of
                        // exactly 0 faces left. Most cases below use the same convention.
                        if(enemyDirection.X > 0)
                        {
                            // Frames change every 50 units of animationTimer: below 50 frame one,
                            // below 100 frame two, below 150 frame three. For example, a timer of
                            // 70 lands in the second band and draws Right2, and 120 draws Right3.
                            if(animationTimer < 50.0f)
                            {
                                // After the texture, position, source rectangle and tint, the
                                // arguments are rotation 0, origin at the texture's top-left
                                // corner, the shared scale factor, no flip and layer depth 0. The
                                // same argument pattern recurs in almost every draw call below.
                                spriteBatch.Draw(angryGuyTextureRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(angryGuyTextureRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                            }
                            else if (animationTimer < 150.0f)
                            {
                                spriteBatch.Draw(angryGuyTextureRight3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            
                            // The left-facing branch uses the same 50-unit bands as the
                            // right-facing one. Only the textures differ, so a timer of 70 draws
                            // Left2 here.
                            if (animationTimer < 50.0f)
                            {
                                spriteBatch.Draw(angryGuyTextureLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(angryGuyTextureLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                            }
                            else if (animationTimer < 150.0f)
                            {
                                spriteBatch.Draw(angryGuyTextureLeft3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                    }
                    break;
                // Ghosts paint a three-step afterimage trail before the body. The trail runs from
                // previousPosition3 through previousPosition2 to previousPosition1, each with its
                // own transparentColor, and the body at CurrentPosition goes on top. Nothing here
                // checks whether the stored positions have been set; contrast the GhostKing case,
                // which skips trail slots whose X is 0.
                case enemyType.Ghost:
                    if (currentState == enemyState.Active)
                    {
                        // Same facing rule as AngryGuy: only a strictly positive X picks the right
                        // textures.
                        if (enemyDirection.X > 0)
                        {
                            // inPursuit swaps both the trail and the body to the attacking
                            // texture, so the afterimages always match the body's current look
                            // instead of showing an older pose.
                            if(inPursuit)
                            {
                                // The oldest position is drawn first and the newest last, so
                                // nearer afterimages overlap farther ones. The body drawn after
                                // the trail sits above all three.
                                spriteBatch.Draw(ghostAttackingRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostAttackingRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostAttackingRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(ghostTextureRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostTextureRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostTextureRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // A hurtAnimationTimer of exactly 0 means the ghost is not hurt; any
                            // other value, including a negative one, selects hurtColor. Only the
                            // body changes tint; the trail keeps its transparent colours in both
                            // cases.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                if (inPursuit)
                                {
                                    // The unhurt ghost body is tinted with the ghostColor field
                                    // instead of plain white, so the ghost's normal colour comes
                                    // from that field.
                                    spriteBatch.Draw(ghostAttackingRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(ghostTextureRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                if (inPursuit)
                                {
                                    // While hurt, the pursuit choice still applies: an attacking
                                    // ghost keeps its attacking texture and only the tint changes
                                    // to hurtColor.
                                    spriteBatch.Draw(ghostAttackingRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(ghostTextureRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            
                            // lastEnemyTexture records the plain right-facing ghost texture even
                            // when the attacking texture was drawn, so it never holds a pursuit
                            // frame for this type.
                            lastEnemyTexture = ghostTextureRight;
                        }
                        else
                        {
                            // The left-facing branch mirrors the right-facing one: trail with the
                            // pursuit or plain texture, then the body tinted by hurt state.
                            if (inPursuit)
                            {
                                spriteBatch.Draw(ghostAttackingLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostAttackingLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostAttackingLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(ghostTextureLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostTextureLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(ghostTextureLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // Hurt test as on the right side: exactly 0 keeps ghostColor, anything
                            // else uses hurtColor.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(ghostAttackingLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(ghostTextureLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(ghostAttackingLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(ghostTextureLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            // As on the right side, the plain left texture is recorded even during
                            // pursuit.
                            lastEnemyTexture = ghostTextureLeft;
                        }
                    }
                    break;
                // GreenGhost follows the Ghost case exactly, with the green textures. The layout
                // is a trail of three transparent copies, then the body, with tint chosen by hurt
                // state and texture chosen by inPursuit.
                case enemyType.GreenGhost:
                    if (currentState == enemyState.Active)
                    {
                        if (enemyDirection.X > 0)
                        {
                            // inPursuit again decides the texture for the trail and the body
                            // together.
                            if (inPursuit)
                            {
                                spriteBatch.Draw(greenGhostAttackingRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostAttackingRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostAttackingRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(greenGhostTextureRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostTextureRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostTextureRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            
                            // hurtAnimationTimer of exactly 0 keeps the normal ghostColor tint;
                            // any other value draws the body in hurtColor.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(greenGhostAttackingRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(greenGhostTextureRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(greenGhostAttackingRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(greenGhostTextureRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            // The plain green right texture is recorded regardless of pursuit.
                            lastEnemyTexture = greenGhostTextureRight;
                        }
                        else
                        {
                            // Left-facing green ghost: same trail, pursuit and hurt rules as the
                            // right side.
                            if (inPursuit)
                            {
                                spriteBatch.Draw(greenGhostAttackingLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostAttackingLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostAttackingLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(greenGhostTextureLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostTextureLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(greenGhostTextureLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            if (hurtAnimationTimer == 0.0f)
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(greenGhostAttackingLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(greenGhostTextureLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(greenGhostAttackingLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(greenGhostTextureLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            // The plain green left texture is recorded regardless of pursuit.
                            lastEnemyTexture = greenGhostTextureLeft;
                        }
                    }
                    break;
                // The small green ghost has no pursuit texture. One texture per facing serves both
                // the trail and the body, and inPursuit is not consulted here at all.
                case enemyType.GreenGhostSmall:
                    if (currentState == enemyState.Active)
                    {
                        if (enemyDirection.X > 0)
                        {
                            // The trail is always drawn, oldest first, before the body.
                            spriteBatch.Draw(greenGhostSmallTextureRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(greenGhostSmallTextureRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(greenGhostSmallTextureRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            // The body takes ghostColor unless hurtAnimationTimer is nonzero, in
                            // which case it takes hurtColor.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(greenGhostSmallTextureRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(greenGhostSmallTextureRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // Unlike the larger ghosts, the recorded texture is exactly the one
                            // drawn, since there is only one texture per facing.
                            lastEnemyTexture = greenGhostSmallTextureRight;
                        }
                        else
                        {
                            // Left-facing small ghost: same trail and tint rules with the left
                            // texture.
                            spriteBatch.Draw(greenGhostSmallTextureLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(greenGhostSmallTextureLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(greenGhostSmallTextureLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(greenGhostSmallTextureLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(greenGhostSmallTextureLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = greenGhostSmallTextureLeft;
                        }
                    }
                    break;
                // RedGhost repeats the Ghost pattern with its own textures: trail in transparent
                // colours, body in ghostColor or hurtColor, with the attacking textures while
                // inPursuit is true.
                case enemyType.RedGhost:
                    if (currentState == enemyState.Active)
                    {
                        if (enemyDirection.X > 0)
                        {
                            // The pursuit flag picks the attacking or plain red texture for the
                            // trail.
                            if (inPursuit)
                            {
                                spriteBatch.Draw(RedGhostAttackingRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostAttackingRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostAttackingRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(RedGhostRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // The body tint follows the same exactly-zero test on
                            // hurtAnimationTimer as the other ghosts.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(RedGhostAttackingRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(RedGhostRight, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(RedGhostAttackingRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(RedGhostRight, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            // The plain red texture is recorded, not the attacking one.
                            lastEnemyTexture = RedGhostRight;
                        }
                        else
                        {
                            // Left-facing red ghost mirrors the right-facing branch.
                            if (inPursuit)
                            {
                                spriteBatch.Draw(RedGhostAttackingLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostAttackingLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostAttackingLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(RedGhostLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(RedGhostLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            if (hurtAnimationTimer == 0.0f)
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(RedGhostAttackingLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(RedGhostLeft, CurrentPosition, source, ghostColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                if (inPursuit)
                                {
                                    spriteBatch.Draw(RedGhostAttackingLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(RedGhostLeft, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            // The plain left red texture is recorded.
                            lastEnemyTexture = RedGhostLeft;
                        }
                    }
                    break;
                // The cloud ignores facing entirely; animationTimer alone picks between two
                // textures. Below 300 it draws cloud1 and from 300 upward cloud2, so 299.9 gives
                // cloud1 and 300 gives cloud2.
                case enemyType.Cloud:
                    if (currentState == enemyState.Active)
                    {
                        if(animationTimer < 300.0f)
                        {
                            // Unhurt clouds are drawn in plain white, not ghostColor; a nonzero
                            // hurtAnimationTimer switches to hurtColor.
                            if(hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(cloud1Texture, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(cloud1Texture, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // Here the recorded texture is the one actually drawn, cloud1 or
                            // cloud2.
                            lastEnemyTexture = cloud1Texture;
                        }
                        else
                        {
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(cloud2Texture, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(cloud2Texture, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = cloud2Texture;
                        }
                    }
                    // The cloud's shots are drawn outside the Active test and after the body. They
                    // therefore stay visible once the cloud is no longer Active, and while it is
                    // Active they are painted over it.
                    foreach (Enemy_Shot x in enemyShots)
                                x.Draw(spriteBatch);
                    break;
                // The shrub chooses its pose from movementState, not from facing. Jumping gives
                // the jumping texture, and any other movement gives the standing texture.
                case enemyType.Shrub:
                    if (currentState == enemyState.Active)
                    {
                        // The tint is worked out once before the pose is picked. It starts white
                        // and becomes hurtColor whenever hurtAnimationTimer is not exactly 0, so
                        // both poses share the same hurt handling.
                        Color theColor = Color.White;
                        if(hurtAnimationTimer != 0.0f)
                        {
                            theColor = hurtColor;
                        }
                        if (movementState == Movement.Jumping)
                        {
                            // The recorded texture always matches the pose drawn.
                            spriteBatch.Draw(ShrubJumping, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            lastEnemyTexture = ShrubJumping;
                        }
                        else
                        {
                            spriteBatch.Draw(ShrubStanding, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            lastEnemyTexture = ShrubStanding;
                        }
                    }
                    break;
                // The slug has no trail and no hurt tint. It animates in two 100-unit bands: a
                // timer of 50 draws frame one, and 150, or any value of 100 or more, draws frame
                // two.
                case enemyType.Slug:
                    if (currentState == enemyState.Active)
                    {
                        // Facing here is read from EnemyDirection. As elsewhere, only a strictly
                        // positive X faces right.
                        if (EnemyDirection.X > 0)
                        {
                            if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(SlugTextureRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(SlugTextureRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // Only the first frame of each facing is recorded, so lastEnemyTexture
                            // does not follow the two-frame animation.
                            lastEnemyTexture = SlugTextureRight1;
                        }
                        else
                        {
                            if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(SlugTextureLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(SlugTextureLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = SlugTextureLeft1;
                        }
                    }
                    break;
                // FireSlug and BlueSlug fall through to one shared body and draw the same generic
                // slug textures. Nothing in this drawing code tells the two apart.
                case enemyType.FireSlug:
                case enemyType.BlueSlug:
                    if (currentState == enemyState.Active)
                    {
                        if (EnemyDirection.X > 0)
                        {
                            // Same two 100-unit bands as the plain slug: below 100 frame one,
                            // otherwise frame two.
                            if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(genericSlugTextureRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(genericSlugTextureRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // The first generic frame for the current facing is recorded whichever
                            // frame was drawn.
                            lastEnemyTexture = genericSlugTextureRight1;
                        }
                        else
                        {
                            if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(genericSlugTextureLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(genericSlugTextureLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = genericSlugTextureLeft1;
                        }
                    }
                    // Shots for both slug kinds are drawn outside the Active test and after the
                    // body. They stay visible after the slug stops being Active and are painted
                    // over it while it is.
                    foreach (Enemy_Shot x in enemyShots)
                        x.Draw(spriteBatch);
                    break;
                // MiniCannon draws its shots before the Active test and before its body.
                // Projectiles stay visible when the cannon is not Active, and the cannon covers
                // them where they overlap.
                case enemyType.MiniCannon:
                    foreach (Enemy_Shot x in enemyShots)
                        x.Draw(spriteBatch);
                    if (currentState == enemyState.Active)
                    {
                        if (EnemyDirection.X > 0)
                        {
                            // Three frames, with the last one open-ended: below 50 frame one,
                            // below 100 frame two, anything else frame three. A timer of 130 or
                            // 500 both draw frame three.
                            if (animationTimer < 50.0f)
                            {
                                spriteBatch.Draw(MiniCannonRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(MiniCannonRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(MiniCannonRight3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // The first frame of the facing is recorded regardless of which frame
                            // was drawn.
                            lastEnemyTexture = MiniCannonRight1;
                        }
                        else
                        {
                            // Left-facing cannon uses the same three bands, with the last one
                            // open-ended.
                            if (animationTimer < 50.0f)
                            {
                                spriteBatch.Draw(MiniCannonLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if(animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(MiniCannonLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(MiniCannonLeft3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = MiniCannonLeft1;
                        }
                    }
                    break;
                // The snake head is the only snake part that draws the boss health meter. The
                // meter is drawn before the head, so the head covers it where they overlap.
                case enemyType.SnakeBossHead:
                    if (currentState == enemyState.Active)
                    {
                        DrawHealthMeter(spriteBatch);
                        // The tint is chosen once: white while hurtAnimationTimer is exactly 0,
                        // hurtColor otherwise. It applies to every head frame below, including the
                        // hit frames.
                        Color theColor;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            theColor = Color.White;
                        }
                        else
                        {
                            theColor = hurtColor;
                        }
                        // Four head textures cover the four diagonal headings. Positive X with
                        // positive Y uses Head2, and positive X with zero or negative Y uses
                        // Head3. Zero or negative X with positive Y uses Head1, and both zero or
                        // negative use Head4. Each heading then has the same hit-sequence and
                        // mouth logic.
                        if (enemyDirection.X > 0)
                        {
                            if (enemyDirection.Y > 0)
                            {
                                // A positive BodyDestroyedTimer replaces the normal mouth
                                // animation with the three hit frames. At 0 or below, the ordinary
                                // two-frame mouth is used instead.
                                if (BodyDestroyedTimer > 0.0f)
                                {
                                    // Only the head exploded, and we want to display differing mouths to imply the rest of the body is exploding now
                                    if (BodyDestroyedTimer > 1100.0f)
                                    {
                                        // The hit frames cycle Hit1, Hit2, Hit3 in 100-unit bands,
                                        // counting down from the top: above 1100 Hit1, above 1000
                                        // Hit2, above 900 Hit3, then the cycle restarts above 800.
                                        // For example, 950 draws Hit3 and 420 draws Hit2. Anything
                                        // above 0 up to 100 falls to the final Hit3, and any value
                                        // above 1100 stays on Hit1.
                                        spriteBatch.Draw(SnakeBossHead2Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        // The plain head texture is recorded, never the hit frame,
                                        // during the whole sequence.
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 1000.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 900.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 800.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 700.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 600.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 500.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 400.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 300.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 200.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else if (BodyDestroyedTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead2Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    
                                }
                                else
                                {
                                    // Outside the hit sequence, the mouth alternates on
                                    // animationTimer: above 100 the plain texture, 100 or below
                                    // the b texture. This test uses greater-than where most other
                                    // cases use less-than, so a timer of exactly 100 shows the b
                                    // frame.
                                    if(animationTimer > 100.0f)
                                    { 
                                        spriteBatch.Draw(SnakeBossHead2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        // In the mouth animation, unlike the hit sequence, the
                                        // recorded texture is the one actually drawn.
                                        lastEnemyTexture = SnakeBossHead2;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead2b, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead2b;
                                    }
                                }
                            }
                            else
                            {
                                // Positive X with zero or negative Y: Head3's hit frames follow
                                // the same 100-unit Hit1, Hit2, Hit3 cycle from above 1100 down to
                                // 0.
                                if (BodyDestroyedTimer > 0.0f)
                                {
                                    // Only the head exploded, and we want to display differing mouths to imply the rest of the body is exploding now
                                    if (BodyDestroyedTimer > 1100.0f)
                                    {
                                        // Band boundaries match the Head2 branch, so a given
                                        // BodyDestroyedTimer value shows the same hit number in
                                        // every heading.
                                        spriteBatch.Draw(SnakeBossHead3Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 1000.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 900.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 800.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 700.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 600.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 500.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 400.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 300.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 200.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else if (BodyDestroyedTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead3Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                }
                                else
                                {
                                    // Head3 mouth: above 100 the plain texture, otherwise the b
                                    // variant.
                                    if (animationTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead3b, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead3b;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Zero or negative X: a positive Y picks Head1, and otherwise Head4.
                            if (enemyDirection.Y > 0)
                            {
                                // Head1's hit sequence uses the same bands: for example, 750 is
                                // above 700 and draws Hit2.
                                if (BodyDestroyedTimer > 0.0f)
                                {
                                    // Only the head exploded, and we want to display differing mouths to imply the rest of the body is exploding now
                                    if (BodyDestroyedTimer > 1100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 1000.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 900.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 800.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 700.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 600.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 500.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 400.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 300.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 200.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else if (BodyDestroyedTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead1Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    
                                }
                                else
                                {
                                    // Head1 mouth alternation, with the same greater-than-100
                                    // test.
                                    if (animationTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead1b, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead1b;
                                    }
                                }
                            }
                            else
                            {
                                // Both components zero or negative select Head4. This includes a
                                // direction of (0, 0), so a stationary head shows Head4.
                                if (BodyDestroyedTimer > 0.0f)
                                {
                                    // Only the head exploded, and we want to display differing mouths to imply the rest of the body is exploding now
                                    if (BodyDestroyedTimer > 1100.0f)
                                    {
                                        // Head4 hit frames follow the same cycle; only the plain
                                        // Head4 texture is recorded.
                                        spriteBatch.Draw(SnakeBossHead4Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 1000.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 900.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 800.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 700.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 600.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 500.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 400.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 300.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 200.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else if (BodyDestroyedTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead4Hit3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                }
                                else
                                {
                                    // Head4 mouth alternation: above 100 plain, otherwise the b
                                    // texture, each recorded as drawn.
                                    if (animationTimer > 100.0f)
                                    {
                                        spriteBatch.Draw(SnakeBossHead4, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4;
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(SnakeBossHead4b, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                        lastEnemyTexture = SnakeBossHead4b;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Body segments have no trail and draw no meter. IsTail selects a three-frame
                // orange animation, and all other segments draw the single body texture.
                case enemyType.SnakeBossBody:
                    if (currentState == enemyState.Active)
                    {
                        // The segment tint follows the same rule as the head: white when
                        // hurtAnimationTimer is exactly 0, hurtColor otherwise.
                        Color theColor;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            theColor = Color.White;
                        }
                        else
                        {
                            theColor = hurtColor;
                        }
                        if(IsTail)
                        {
                            // Tail frames use 50-unit bands: below 50 Orange1, below 100 Orange2,
                            // and any value of 100 or more Orange3.
                            if (animationTimer < 50.0f)
                            {
                                spriteBatch.Draw(SnakeBossBody1Orange1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(SnakeBossBody1Orange2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(SnakeBossBody1Orange3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            spriteBatch.Draw(SnakeBossBody1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                        // Every segment, tail included, records SnakeBossBody1, so
                        // lastEnemyTexture does not reflect the orange tail frames.
                        lastEnemyTexture = SnakeBossBody1;
                    }
                    break;
                // The land shark has one texture per facing and no animation or trail.
                case enemyType.LandShark:
                    if(currentState == enemyState.Active)
                    {
                        // White unless hurtAnimationTimer is nonzero, in which case hurtColor.
                        Color theColor = Color.White;
                        if(hurtAnimationTimer != 0.0f)
                        {
                            theColor = hurtColor;
                        }
                        // A strictly positive X faces right; zero or negative faces left.
                        if (EnemyDirection.X > 0)
                        {
                            spriteBatch.Draw(landSharkRight, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            lastEnemyTexture = landSharkRight;
                        }
                        else
                        {
                            spriteBatch.Draw(landSharkLeft, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            lastEnemyTexture = landSharkLeft;
                        }
                    }
                    break;
                // DoomBolt and DoomBoltBoss share this case; the type test just below adds the
                // boss-only parts on top of the shared drawing.
                case enemyType.DoomBolt:
                case enemyType.DoomBoltBoss:
                    if (EnemyType == enemyType.DoomBoltBoss)
                    {
                        // The boss meter and shots are drawn before the state test, so they appear
                        // in every state, including the warp states. Because they come first, they
                        // lie beneath the bolt.
                        DrawHealthMeter(spriteBatch);
                        foreach (Enemy_Shot x in enemyShots)
                            x.Draw(spriteBatch);
                    }
                    // While Active, the bolt cycles three frames in 100-unit bands: below 100
                    // DoomBolt1, below 200 DoomBolt2, otherwise DoomBolt3. The trail always uses
                    // the same frame as the body.
                    if (currentState == enemyState.Active)
                    {
                        if (animationTimer < 100.0f)
                        {
                            // The trail is drawn oldest first, then the body on top.
                            spriteBatch.Draw(DoomBolt1, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(DoomBolt1, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(DoomBolt1, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            // The body is white unless hurtAnimationTimer is nonzero; the trail
                            // keeps its transparent colours in both cases.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(DoomBolt1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(DoomBolt1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // The recorded texture follows the frame actually drawn.
                            lastEnemyTexture = DoomBolt1;
                        }
                        else if (animationTimer < 200.0f)
                        {
                            // Second band, from 100 up to but not including 200: every copy uses
                            // DoomBolt2.
                            spriteBatch.Draw(DoomBolt2, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(DoomBolt2, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(DoomBolt2, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(DoomBolt2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(DoomBolt2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = DoomBolt2;
                        }
                        else
                        {
                            // Any timer of 200 or more draws DoomBolt3.
                            spriteBatch.Draw(DoomBolt3, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(DoomBolt3, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            spriteBatch.Draw(DoomBolt3, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(DoomBolt3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(DoomBolt3, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            lastEnemyTexture = DoomBolt3;
                        }
                    }
                    else if(CurrentState == enemyState.WarpOut)
                    {
                        // Fading out: alpha is warpOutTimer divided by 4. A warpOutTimer of 2
                        // gives 0.5, and a timer of 0 gives fully transparent.
                        float AlphaColor = warpOutTimer / 4.0f;
                        // XNA's float Color constructor works on a 0 to 1 scale, so the 255.0f
                        // components saturate at full white and only the alpha varies.
                        Color tempColor = new Color(255.0f, 255.0f, 255.0f, AlphaColor);
                        // During warps the bolt draws no trail, ignores the hurt tint and leaves
                        // lastEnemyTexture untouched. The frame still follows the same 100-unit
                        // animation bands.
                        if(animationTimer < 100.0f)
                        {
                            spriteBatch.Draw(DoomBolt1, CurrentPosition, source, tempColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                        else if(animationTimer < 200.0f)
                        {
                            spriteBatch.Draw(DoomBolt2, CurrentPosition, source, tempColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                        else
                        {
                            spriteBatch.Draw(DoomBolt3, CurrentPosition, source, tempColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                    }
                    else if (CurrentState == enemyState.WarpIn)
                    {
                        // Fading in: alpha is (3 - warpInTimer) divided by 4. A warpInTimer of 3
                        // gives 0, 1 gives 0.5, and 0 would give 0.75. So within this expression
                        // the bolt never reaches full opacity, and it switches to the opaque
                        // Active drawing only when the state changes.
                        float AlphaColor = (3.0f - warpInTimer) / 4.0f;
                        Color tempColor = new Color(255.0f, 255.0f, 255.0f, AlphaColor);
                        // Same three-band frame choice as during the fade out.
                        if (animationTimer < 100.0f)
                        {
                            spriteBatch.Draw(DoomBolt1, CurrentPosition, source, tempColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                        else if (animationTimer < 200.0f)
                        {
                            spriteBatch.Draw(DoomBolt2, CurrentPosition, source, tempColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                        else
                        {
                            spriteBatch.Draw(DoomBolt3, CurrentPosition, source, tempColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                    }
                    break;
                // The ghost king draws its health meter first, then a trail that skips empty
                // slots, then the body.
                case enemyType.GhostKing:
                    if (currentState == enemyState.Active)
                    {
                        // This case uses transColor as its hurt colour instead of the shared
                        // hurtColor: red 255, green and blue 100, alpha 225, built with the byte
                        // constructor.
                        Color transColor = new Color(255, 100, 100, 225);
                        DrawHealthMeter(spriteBatch);
                        if (enemyDirection.X > 0)
                        {
                            // The recorded texture is set before anything is drawn and simply
                            // follows facing.
                            lastEnemyTexture = ghostKingTextureRight;
                            // A trail slot whose X is exactly 0 is treated as empty and skipped,
                            // so positions still at zero are not drawn. A genuine position at X 0
                            // is skipped as well.
                            if (previousPosition3.X != 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureRight, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            if (previousPosition2.X != 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureRight, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            if (previousPosition1.X != 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureRight, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // The unhurt body is plain white; any nonzero hurtAnimationTimer draws
                            // it with transColor.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureRight, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(ghostKingTextureRight, CurrentPosition, source, transColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            // The left-facing branch applies the same skip-on-zero test to each
                            // trail slot.
                            lastEnemyTexture = ghostKingTextureLeft;
                            if (previousPosition3.X != 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureLeft, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            if (previousPosition2.X != 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureLeft, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            if (previousPosition1.X != 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureLeft, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            // Left body tint follows the same hurt rule.
                            if (hurtAnimationTimer == 0.0f)
                            {
                                spriteBatch.Draw(ghostKingTextureLeft, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(ghostKingTextureLeft, CurrentPosition, source, transColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                    }
                    break;
                // The bug's frame bands are eighths, not tens: below 0.125 frame one, below 0.25
                // frame two, below 0.375 frame three, and anything else frame two again. For
                // example, 0.3 draws frame three and 0.5 draws frame two.
                case enemyType.Bug:
                    if (currentState == enemyState.Active)
                    {
                        if (currentState == enemyState.Active)
                        {
                            if (EnemyDirection.X > 0)
                            {
                                // Each band records exactly the texture it draws. There is no hurt
                                // tint and no trail for this type.
                                if (animationTimer < 1.0f / 8.0f)
                                {
                                    spriteBatch.Draw(BugRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugRight1;
                                }
                                else if (animationTimer < 2.0f / 8.0f)
                                {
                                    spriteBatch.Draw(BugRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugRight2;
                                }
                                else if (animationTimer < 3.0f / 8.0f)
                                {
                                    spriteBatch.Draw(BugRight3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugRight3;
                                }
                                else
                                {
                                    spriteBatch.Draw(BugRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugRight2;
                                }
                            }
                            else
                            {

                                // Left-facing bug uses the same eighth-sized bands, ending on
                                // frame two for any larger value.
                                if (animationTimer < 1.0f / 8.0f)
                                {
                                    spriteBatch.Draw(BugLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugLeft1;
                                }
                                else if (animationTimer < 2.0f / 8.0f)
                                {
                                    spriteBatch.Draw(BugLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugLeft2;
                                }
                                else if (animationTimer < 3.0f / 8.0f)
                                {
                                    spriteBatch.Draw(BugLeft3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugLeft3;
                                }
                                else
                                {
                                    spriteBatch.Draw(BugLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = BugLeft2;
                                }
                            }
                        }
                    }
                    break;
                // The sentinel's facing comes from CurrentDirection compared with Direction.Left,
                // not from the sign of a direction vector. Any value other than Left draws the
                // right-facing set.
                case enemyType.Sentinel:
                    if (currentState == enemyState.Active)
                    {
                        if (hurtAnimationTimer == 0.0f)
                        { 
                            if(CurrentDirection == Direction.Left)
                            {
                                // The first firing frame is recorded for the facing, whichever
                                // frame is shown.
                                lastEnemyTexture = SentinelTextureFiringLeft1;
                                // Frames are picked from cooldown in 0.1-wide bands: above 1.45
                                // Left2, above 1.35 FiringLeft1, above 1.25 FiringLeft2, and 1.25
                                // or below Left1. For example, 1.4 shows FiringLeft1 and 1.3 shows
                                // FiringLeft2.
                                if (cooldown > 1.45f)
                                {
                                    spriteBatch.Draw(SentinelTextureLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.35f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else if (cooldown > 1.25f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(SentinelTextureLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                lastEnemyTexture = SentinelTextureFiringRight1;
                                // The right-facing branch uses the same cooldown bands; 1.5 would
                                // show Right2 and 1.0 Right1.
                                if (cooldown > 1.45f)
                                {
                                    spriteBatch.Draw(SentinelTextureRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.35f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.25f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(SentinelTextureRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                        else
                        {
                            // The hurt branch repeats the same cooldown bands and records the same
                            // firing frame, drawing every frame with hurtColor instead of white.
                            if (CurrentDirection == Direction.Left)
                            {
                                lastEnemyTexture = SentinelTextureFiringLeft1;
                                if (cooldown > 1.45f)
                                {
                                    spriteBatch.Draw(SentinelTextureLeft2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.35f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringLeft1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.25f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringLeft2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(SentinelTextureLeft1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                lastEnemyTexture = SentinelTextureFiringRight1;
                                if (cooldown > 1.45f)
                                {
                                    spriteBatch.Draw(SentinelTextureRight2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.35f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringRight1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (cooldown > 1.25f)
                                {
                                    spriteBatch.Draw(SentinelTextureFiringRight2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(SentinelTextureRight1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                    }
                    // Sentinel shots are drawn outside the Active test and after the body, so they
                    // persist when the sentinel is not Active and lie over it while it is.
                    foreach (Enemy_Shot x in enemyShots)
                        x.Draw(spriteBatch);
                    break;
                // The lobber follows the sentinel's layout but with its own cooldown thresholds
                // and a single tint variable instead of duplicated hurt branches.
                case enemyType.SentinelLobber:
                    if (currentState == enemyState.Active)
                    {
                        // The tint is white when hurtAnimationTimer is exactly 0, and hurtColor
                        // otherwise.
                        Color theColor;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            theColor = Color.White;
                        }
                        else
                        {
                            theColor = hurtColor;
                        }
                        if (CurrentDirection == Direction.Left)
                        {
                            lastEnemyTexture = SentinelLobberTextureFiringLeft1;
                            // Bands sit 0.5 higher than the sentinel's: above 1.95 Left2, above
                            // 1.85 FiringLeft1, above 1.75 FiringLeft2, otherwise Left1. For
                            // example, a cooldown of 1.9 shows FiringLeft1 and 1.4 shows Left1.
                            if (cooldown > 1.95f)
                            {
                                spriteBatch.Draw(SentinelLobberTextureLeft2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if(cooldown > 1.85f)
                            {
                                spriteBatch.Draw(SentinelLobberTextureFiringLeft1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                            }
                            else if(cooldown > 1.75f)
                            {
                                spriteBatch.Draw(SentinelLobberTextureFiringLeft2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(SentinelLobberTextureLeft1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            lastEnemyTexture = SentinelLobberTextureFiringRight1;
                            // Right-facing lobber uses the same cooldown bands with the right
                            // textures.
                            if (cooldown > 1.95f)
                            {
                                spriteBatch.Draw(SentinelLobberTextureRight2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (cooldown > 1.85f)
                            {
                                spriteBatch.Draw(SentinelLobberTextureFiringRight1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (cooldown > 1.75f)
                            {
                                spriteBatch.Draw(SentinelLobberTextureFiringRight2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(SentinelLobberTextureRight1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                    }
                    // Lobber shots are drawn after the body and regardless of state.
                    foreach (Enemy_Shot x in enemyShots)
                        x.Draw(spriteBatch);
                    break;
                // The enemy box has two frames split at 75 units of animationTimer and no facing.
                // The first frame is always the recorded texture.
                case enemyType.EnemyBox:
                    if (currentState == enemyState.Active)
                    {
                        lastEnemyTexture = EnemyBoxTexture1;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            // Below 75 frame one, otherwise frame two; for example 60 shows the
                            // first and 80 the second.
                            if (animationTimer < 75.0f)
                            {
                                spriteBatch.Draw(EnemyBoxTexture1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(EnemyBoxTexture2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            if (animationTimer < 75.0f)
                            {
                                spriteBatch.Draw(EnemyBoxTexture1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(EnemyBoxTexture2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        
                    }
                    break;
                // The fire box uses the same 75-unit split as the plain box. This case does not
                // assign lastEnemyTexture, so it keeps whatever value it already held.
                case enemyType.EnemyBoxFire:
                    if (currentState == enemyState.Active)
                    {
                        if (hurtAnimationTimer == 0.0f)
                        {
                            // Below 75 the first fire frame, otherwise the second, in white while
                            // unhurt.
                            if (animationTimer < 75.0f)
                            {
                                spriteBatch.Draw(EnemyBoxFire1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(EnemyBoxFire2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            // The hurt branch keeps the same frame split and switches the tint to
                            // hurtColor.
                            if (animationTimer < 75.0f)
                            {
                                spriteBatch.Draw(EnemyBoxFire1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(EnemyBoxFire2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                    }
                    break;
                // MoreAngryGuy animates like AngryGuy but adds a hurt tint through duplicated
                // branches.
                case enemyType.MoreAngryGuy:
                    if(currentState == enemyState.Active)
                    {
                        // The first right-facing frame is recorded whatever facing or frame is
                        // drawn.
                        lastEnemyTexture = moreAngryGuyTextureRight1;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            if (enemyDirection.X > 0)
                            {
                                // Unhurt frames: below 50 frame one, below 100 frame two, and any
                                // other value frame three.
                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureRight1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureRight2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureRight3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    
                                }
                            }
                            else
                            {

                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureLeft1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureLeft2, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureLeft3, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                            }
                        }
                        else
                        {
                            // Hurt frames use the same textures drawn with hurtColor, in bands
                            // below 50, below 100 and below 150.
                            if (enemyDirection.X > 0)
                            {
                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureRight1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureRight2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 150.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureRight3, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {

                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureLeft1, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureLeft2, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 150.0f)
                                {
                                    spriteBatch.Draw(moreAngryGuyTextureLeft3, CurrentPosition, source, hurtColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                    }
                    break;
                // MostAngryGuy draws its shots before the Active test and before its body, so the
                // body covers them and they remain when the enemy is not Active.
                case enemyType.MostAngryGuy:
                    foreach (Enemy_Shot x in enemyShots)
                        x.Draw(spriteBatch);
                    if (currentState == enemyState.Active)
                    {
                        // The first right-facing frame is recorded regardless of facing or the
                        // frame drawn.
                        lastEnemyTexture = MostAngryGuyTextureRight1;
                        // A single tint is chosen up front, white or hurtColor, and shared by all
                        // frames.
                        Color theColor;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            theColor = Color.White;
                        }
                        else
                        {
                            theColor = hurtColor;
                        }
                        if (enemyDirection.X > 0)
                        {
                            // Bands of 50 units: below 50 frame one, below 100 frame two, below
                            // 150 frame three.
                            if (animationTimer < 50.0f)
                            {
                                spriteBatch.Draw(MostAngryGuyTextureRight1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(MostAngryGuyTextureRight2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                            }
                            else if (animationTimer < 150.0f)
                            {
                                spriteBatch.Draw(MostAngryGuyTextureRight3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                        else
                        {
                            if (animationTimer < 50.0f)
                            {
                                spriteBatch.Draw(MostAngryGuyTextureLeft1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else if (animationTimer < 100.0f)
                            {
                                spriteBatch.Draw(MostAngryGuyTextureLeft2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                            }
                            else if (animationTimer < 150.0f)
                            {
                                spriteBatch.Draw(MostAngryGuyTextureLeft3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                    }
                    break;
                // The cannon boss draws its shots first, outside the Active test, then its meter,
                // body and cannon cover in that order. Each later layer lands over the earlier
                // ones.
                case enemyType.CannonBoss:
                    foreach (Enemy_Shot x in enemyShots)
                        x.Draw(spriteBatch);
                    if (currentState == enemyState.Active)
                    {
                        DrawHealthMeter(spriteBatch);
                        // drawColor is a field, not a local, so the tint chosen here stays in it
                        // after Draw returns. It is white when hurtAnimationTimer is exactly 0,
                        // and hurtColor otherwise.
                        if (hurtAnimationTimer == 0.0f)
                        {
                            drawColor = Color.White;
                        }
                        else
                        {
                            drawColor = hurtColor;
                        }
                        // Stopped selects the standing frames; every other movementState uses the
                        // Moving set.
                        if (movementState == Movement.Stopped)
                        {
                            if (enemyDirection.X > 0)
                            {
                                lastEnemyTexture = CannonBossRight1;
                                // Five frames in 50-unit bands: below 50, 100, 150 and 200 for
                                // frames one to four, and anything else frame five. For example,
                                // 175 draws frame four and 260 draws frame five.
                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight1, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight2, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else if (animationTimer < 150.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight3, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 200.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight4, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(CannonBossRight5, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                lastEnemyTexture = CannonBossLeft1;
                                // Left-facing standing frames use the same five bands; frame one
                                // is recorded.
                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft1, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft2, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else if (animationTimer < 150.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft3, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 200.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft4, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(CannonBossLeft5, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                        else
                        {
                            // Moving frames follow the same five bands, with frame one of the
                            // moving set recorded for the facing.
                            if (enemyDirection.X > 0)
                            {
                                lastEnemyTexture = CannonBossRight1Moving;
                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight1Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight2Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else if (animationTimer < 150.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight3Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 200.0f)
                                {
                                    spriteBatch.Draw(CannonBossRight4Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(CannonBossRight5Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                            else
                            {
                                lastEnemyTexture = CannonBossLeft1Moving;
                                if (animationTimer < 50.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft1Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft2Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);

                                }
                                else if (animationTimer < 150.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft3Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else if (animationTimer < 200.0f)
                                {
                                    spriteBatch.Draw(CannonBossLeft4Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(CannonBossLeft5Moving, CurrentPosition, source, drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                        // The cannon cover overlay is drawn after the body so it sits on top. A
                        // ShotCount below 2 shows the first cover, 2 or 3 the second, and 4 or
                        // more no cover at all.
                        if(ShotCount < 2)
                        {
                            if(enemyDirection.X > 0)
                            {
                                // The cover is placed at a fixed offset from the boss's position:
                                // 4 right and 94 down when facing right, 155 right and 94 down
                                // when facing left. These offsets are added directly and are not
                                // multiplied by scale. The source rectangle takes its size from
                                // CannonCoverLeft1 for all four cover textures, so they are
                                // expected to share that size.
                                spriteBatch.Draw(CannonCoverRight1, new Vector2(CurrentPosition.X + 4, currentPosition.Y + 94), new Rectangle(0, 0, CannonCoverLeft1.Width, CannonCoverLeft1.Height), drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(CannonCoverLeft1, new Vector2(CurrentPosition.X + 155, currentPosition.Y + 94), new Rectangle(0, 0, CannonCoverLeft1.Width, CannonCoverLeft1.Height), drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            
                        }
                        else if(ShotCount < 4)
                        {
                            if (enemyDirection.X > 0)
                            {
                                // The second cover uses the same offsets and the same
                                // CannonCoverLeft1-sized source rectangle as the first.
                                spriteBatch.Draw(CannonCoverRight2, new Vector2(CurrentPosition.X + 4, currentPosition.Y + 94), new Rectangle(0, 0, CannonCoverLeft1.Width, CannonCoverLeft1.Height), drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                            else
                            {
                                spriteBatch.Draw(CannonCoverLeft2, new Vector2(CurrentPosition.X + 155, currentPosition.Y + 94), new Rectangle(0, 0, CannonCoverLeft1.Width, CannonCoverLeft1.Height), drawColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                            }
                        }
                    }
                    break;
                // DrSlug draws its meter, then picks a pose from movementState. Each pose draws a
                // trail before the body.
                case enemyType.DrSlug:
                    if (currentState == enemyState.Active)
                    {
                        DrawHealthMeter(spriteBatch);
                        // The tint is white while hurtAnimationTimer is exactly 0 and hurtColor
                        // otherwise; it applies to the body only, never the trail.
                        Color theColor;
                        if (hurtAnimationTimer == 0.0f)
                        {
                            theColor = Color.White;
                        }
                        else
                        {
                            theColor = hurtColor;
                        }
                        // Only Flying, Flee, Float, Charge and CreateEnemies draw a body. Any
                        // other movementState leaves just the health meter.
                        switch (movementState)
                        {
                            case Movement.Flying:
                            case Movement.Flee:
                            case Movement.Float:
                                // The trail here uses lastEnemyTexture before this frame's
                                // assignment a few lines down. So the afterimages show the texture
                                // recorded on the previous draw, which can be the charge or open
                                // pose if the boss was in one of those last time.
                                spriteBatch.Draw(lastEnemyTexture, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(lastEnemyTexture, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(lastEnemyTexture, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                // Six 100-unit bands play the closed frames 1, 2, 3, 4, 3, 2,
                                // forward and then back. For example, 450 draws Closed3, and 550
                                // or any larger value draws Closed2.
                                if (animationTimer < 100.0f)
                                {
                                    spriteBatch.Draw(DrSlugFlyingClosed1, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugFlyingClosed1;
                                }
                                else if (animationTimer < 200.0f)
                                {
                                    spriteBatch.Draw(DrSlugFlyingClosed2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugFlyingClosed2;
                                }
                                else if (animationTimer < 300.0f)
                                {
                                    spriteBatch.Draw(DrSlugFlyingClosed3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugFlyingClosed3;
                                }
                                else if (animationTimer < 400.0f)
                                {
                                    spriteBatch.Draw(DrSlugFlyingClosed4, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugFlyingClosed4;
                                }
                                else if (animationTimer < 500.0f)
                                {
                                    spriteBatch.Draw(DrSlugFlyingClosed3, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugFlyingClosed3;
                                }
                                else
                                {
                                    spriteBatch.Draw(DrSlugFlyingClosed2, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugFlyingClosed2;
                                }
                                    break;
                            // Charge tests for X below 0 to face left, so an X of exactly 0 picks
                            // the right texture here, the reverse of the other cases. The source
                            // rectangle is built from the full texture bounds instead of the
                            // shared source, so the whole charging image is drawn whatever source
                            // holds.
                            case Movement.Charge:
                                if (enemyDirection.X < 0)
                                {
                                    spriteBatch.Draw(DrSlugChargingLeft, previousPosition3, new Rectangle(0, 0, DrSlugChargingLeft.Width, DrSlugChargingLeft.Height), transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(DrSlugChargingLeft, previousPosition2, new Rectangle(0, 0, DrSlugChargingLeft.Width, DrSlugChargingLeft.Height), transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(DrSlugChargingLeft, previousPosition1, new Rectangle(0, 0, DrSlugChargingLeft.Width, DrSlugChargingLeft.Height), transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(DrSlugChargingLeft, CurrentPosition, new Rectangle(0, 0, DrSlugChargingLeft.Width, DrSlugChargingLeft.Height), theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugChargingLeft;
                                }
                                else
                                {
                                    // The right-facing charge draws its trail and body with the
                                    // same full-texture rectangle; the body is tinted by hurt
                                    // state and the trail by transparentColor3 to 1.
                                    spriteBatch.Draw(DrSlugChargingRight, previousPosition3, new Rectangle(0, 0, DrSlugChargingRight.Width, DrSlugChargingRight.Height), transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(DrSlugChargingRight, previousPosition2, new Rectangle(0, 0, DrSlugChargingRight.Width, DrSlugChargingRight.Height), transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(DrSlugChargingRight, previousPosition1, new Rectangle(0, 0, DrSlugChargingRight.Width, DrSlugChargingRight.Height), transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    spriteBatch.Draw(DrSlugChargingRight, CurrentPosition, new Rectangle(0, 0, DrSlugChargingRight.Width, DrSlugChargingRight.Height), theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                    lastEnemyTexture = DrSlugChargingRight;
                                }
                                break;
                            // CreateEnemies uses the single open texture with no facing or
                            // animation, and that texture serves both the trail and the body.
                            case Movement.CreateEnemies:
                                spriteBatch.Draw(DrSlugFlyingOpen, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(DrSlugFlyingOpen, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(DrSlugFlyingOpen, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                spriteBatch.Draw(DrSlugFlyingOpen, CurrentPosition, source, theColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                                lastEnemyTexture = DrSlugFlyingOpen;
                                break;
                        }
                    }
                    break;
                // A slug shot draws a trail of three transparent copies and then a white body.
                // There is no hurt tint and no facing, and lastEnemyTexture is left unchanged.
                case enemyType.SlugShot:
                    if (currentState == enemyState.Active)
                    {
                        spriteBatch.Draw(slugShot1, previousPosition3, source, transparentColor3, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(slugShot1, previousPosition2, source, transparentColor2, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(slugShot1, previousPosition1, source, transparentColor1, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(slugShot1, CurrentPosition, source, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    break;

            }
        }
    }
}

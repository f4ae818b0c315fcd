using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Shmup_GL
{
	///<summary>
	///A uniform grid of tiles with collections of entities and layers.
	///The level scrolls the camera, updates the players and entities
	///and handles the end of the level and game over.
	///</summary>
	public class Level
	{
		private ShmupGame game;
		
		//Scroll handling
		public int CamScrollPosition;
		/// <summary>
		/// Pixels the camera moved this frame. It is 0 when not scrolling or when clamped at the
		/// level end.
		/// </summary>
		public int CameraScrollFrameValue;
		/// <summary>
		/// Seconds carried over that have not yet produced a full pixel of scroll.
		/// </summary>
		private float camIncrementor;
		
		/// <summary>
		/// 0 means "get ready" has not played yet, 1 means the stage music is pending, and 2 means
		/// both are done.
		/// </summary>
		private int anouncerState;

		//Level
		public Tile[,] Tiles;
		private Layer[] layers;
		private Point start;
		private Point exit;
		public bool ReachedExit;
		public TimeSpan TimeLapsed = TimeSpan.Zero;

		/// <summary>
		/// Used as the amplitude of the difficulty chooser's pulsing alpha, which gives 0.5 ± 0.25.
		/// </summary>
		private const float ViewMargin = 0.25f;
		
		public Rectangle GetCamExpandedBounds()
		{
			// The view is widened by 64 px on the left and right and by 128 px above and below.
			// Entities spawn and despawn against this rectangle, not the visible screen.
			return new Rectangle(CamScrollPosition - 64, -128, RenderingManager.ScreenSize.X + 128, RenderingManager.ScreenSize.Y + 256);
		}
		public Rectangle GetCamStrictBounds()
		{
			return new Rectangle(CamScrollPosition, 0, RenderingManager.ScreenSize.X, RenderingManager.ScreenSize.Y);
		}

		//Entities
		private int entityLayer = 2;
		private List<Entity> EntitiesAnimations = new List<Entity>();
		public List<Entity> Entities = new List<Entity>();

		///<summary>
		///ID of the boss currently on screen.
		/// -1 if no boss is on screen
		///</summary>
		public int BossID = -1;

		public Level(ShmupGame _game, int _levelIndex)
		{
			game = _game;
			
			//Cameras and scroll
			TimeLapsed = TimeSpan.Zero;
			CamScrollPosition = 0;
			camIncrementor = 0.0f;
			anouncerState = 0;

			InitLevel(_levelIndex);
		}
		
		private void InitLevel(int _levelIndex)
		{
			DataLevelBase levelData = new DataLevel01();

			//Create all entities
			for(int i = 0; i < levelData.EntitiesInfos.Length; i++)
			{
				// Animations go into their own list and the rest into Entities. The last argument
				// is the entity's index in its own list, because Count is read before Add. Later
				// code such as UltraCannonConnect indexes Entities by that value.
				if(levelData.EntitiesInfos[i].Type == EntityType.Animation)
				{
					//Animation
					EntitiesAnimations.Add(new Entity(game, levelData.EntitiesInfos[i].Type,
					                                  levelData.EntitiesInfos[i].Position, levelData.EntitiesInfos[i].PosOffset,
					                                  levelData.EntitiesInfos[i].SpriteSet, levelData.EntitiesInfos[i].Behavior,
					                                  levelData.EntitiesInfos[i].FollowCamera, levelData.EntitiesInfos[i].WaitTime,
					                                  levelData.EntitiesInfos[i].Difficulty, levelData.EntitiesInfos[i].Life,
					                                  levelData.EntitiesInfos[i].Speed, levelData.EntitiesInfos[i].Damages,
					                                  levelData.EntitiesInfos[i].Points, levelData.EntitiesInfos[i].Bonus,
					                                  levelData.EntitiesInfos[i].IsInvincible, EntitiesAnimations.Count));

				}
				else
				{
					//An Actual entity
					Entities.Add(new Entity(game, levelData.EntitiesInfos[i].Type,
					                        levelData.EntitiesInfos[i].Position, levelData.EntitiesInfos[i].PosOffset,
					                        levelData.EntitiesInfos[i].SpriteSet, levelData.EntitiesInfos[i].Behavior,
					                        levelData.EntitiesInfos[i].FollowCamera, levelData.EntitiesInfos[i].WaitTime,
					                        levelData.EntitiesInfos[i].Difficulty, levelData.EntitiesInfos[i].Life,
					                        levelData.EntitiesInfos[i].Speed, levelData.EntitiesInfos[i].Damages,
					                        levelData.EntitiesInfos[i].Points, levelData.EntitiesInfos[i].Bonus,
					                        levelData.EntitiesInfos[i].IsInvincible, Entities.Count));   

				}
			}
			
			//Create all layers
			layers = new Layer[levelData.LayersInfos.Length];
			for(int i = 0; i < levelData.LayersInfos.Length; i++)
			{
				layers[i] = new Layer(game, levelData.LayersInfos[i]);
			}

			// Layers 0..LayersEnt are drawn behind entities and the rest in front of the players.
			entityLayer = levelData.LayersEnt;

			// Create the tiles
			Tiles = new Tile[levelData.LevelWidth, levelData.CollisionTiles.Count];
			
			//Colision tiles
			for(int y = 0; y < Height; y++)
			{
				for(int x = 0; x < Width; x++)
				{
					// Load the tile and set it in the tile array.
					char tileType = levelData.CollisionTiles[y][x];
					// Tiles is indexed [x, y] but the level rows are read as [y][x]. Every row
					// must hold at least LevelWidth characters.
					Tiles[x, y] = LoadTile(tileType, x, y);
				}
			}
			
			// Start is relative to the camera: StartNewLife adds CamScrollPosition to X. The exit
			// is the last tile column, 16 px per tile.
			start = new Point(96, 88);
			exit = new Point((Width - 1) * 16, 88);
			
			BossID = -1;
			
			GameManager.FadeLevel(GameManager.FadeWays.Out, new Color(0.1f, 0.1f, 0.1f), 0.01f);

			// The 1 s wait before the difficulty chooser in Update counts from this reset.
			GameManager.SubModeTimer = 0.0f;
		}

		///<summary>
		///Loads a tile from its type character.
		///</summary>
		public Tile LoadTile(char _tileType, int _x, int _y)
		{
			// Only '0' to '5' are valid. Any other character throws and aborts loading, with the
			// offending position in the message.
			switch (_tileType)
			{
			    //Space
			    case '0':
			    	return new Tile(0, null, TileCollision.Passable);
			    case '1':
			    	return new Tile(1, null, TileCollision.Impassable);
			    case '2':
			    	return new Tile(2, null, TileCollision.DiagUpRight);
			    case '3':
			    	return new Tile(3, null, TileCollision.DiagUpLeft);
			    case '4':
			    	return new Tile(4, null, TileCollision.DiagDownRight);
			    case '5':
			    	return new Tile(5, null, TileCollision.DiagDownLeft);
			    
			    // Unknown tile type character.
				default:
					throw new NotSupportedException(String.Format("Unsupported tile type character '{0}' at position {1}, {2}.", _tileType, _x, _y));
			}
		}
		
		///<summary>
		///Tests if Rectangle _bounds collides with an impassable or diagonal tile
		///</summary>
		public bool CheckForWorldCollisions(Rectangle _bounds)
		{
			// The tiles the rectangle overlaps
			int left = (int)Math.Floor((float)_bounds.Left / 16);
			// Right and Bottom are exclusive, hence ceil minus 1. For Left 0 and width 16, Right
			// is 16 and only tile 0 is covered; with width 17, Right is 17 and tile 1 is covered
			// too.
			int right = (int)Math.Ceiling((float)(_bounds.Right) / 16) - 1;
			int top = (int)Math.Floor((float)_bounds.Top / 16);
			int bottom = (int)Math.Ceiling((float)(_bounds.Bottom) / 16) - 1;
			
			bool collisionDetected = false;
			
			for(int y = top; y <= bottom; ++y)
			{
				for(int x = left; x <= right; ++x)
				{
					TileCollision collision = GetCollision(x, y);
					if(collision != TileCollision.Passable)
					{
						Rectangle tileBounds = GetBounds(x, y);
						Vector2 depth = _bounds.GetIntersectionDepth(tileBounds);

						// A zero depth means the rectangles only touch or do not overlap, so the
						// tile is ignored.
						if(depth != Vector2.Zero)
						{
							float absDepthX = Math.Abs(depth.X);
							float absDepthY = Math.Abs(depth.Y);

							if(collision == TileCollision.Impassable && absDepthY < absDepthX)
							{
								collisionDetected = true;
								break; //We can exit
							}
							// Any real overlap with an Impassable tile counts as a collision,
							// whatever the direction of the depth.
							if(collision == TileCollision.Impassable)
							{
								collisionDetected = true;
								break; //We can exit
							}
							if(collision == TileCollision.DiagUpLeft)
							{
								// continue moves on to the next tile in the row, so a diagonal
								// tile that is not hit does not end the scan.
								if(depth.X > 0 || (depth.Y > 0 && absDepthX > (absDepthY - _bounds.Height) || absDepthX > (16 - absDepthY)))
								{
									collisionDetected = true;
									break; //We can exit
								}
								else continue;
							}
							if(collision == TileCollision.DiagUpRight)
							{
								if(depth.X < 0 || (depth.Y > 0 && absDepthX > (absDepthY - _bounds.Height) || absDepthX > (16 - absDepthY)))
								{
									collisionDetected = true;
									break; //We can exit
								}
								else continue;
							}
							if(collision == TileCollision.DiagDownLeft)
							{
								if(depth.X > 0 || (depth.Y < 0 && absDepthX > (absDepthY - _bounds.Height) || absDepthX > (16 - absDepthY)))
								{
									collisionDetected = true;
									break; //We can exit
								}
								else continue;
							}
							if(collision == TileCollision.DiagDownRight)
							{
								if(depth.X < 0 || (depth.Y < 0 && absDepthX > (absDepthY - _bounds.Height) || absDepthX > (16 - absDepthY)))
								{
									collisionDetected = true;
									break; //We can exit
								}
								else continue;
							}
						}
					}
				}
				// break only leaves the x loop, so this leaves the y loop as well.
				if(collisionDetected) break;
			}
			return collisionDetected;
		}

		///<summary>
		///Gets the collision mode of the tile at a particular location.
		///This method handles tiles outside of the levels boundries.
		///</summary>
		public TileCollision GetCollision(int _x, int _y)
		{
			// Prevent escaping past the level ends.
			if (_x < 0 || _x >= Width)
				return TileCollision.Passable;
			// Allow jumping past the level top and falling through the bottom.
			if (_y < 0 || _y >= Height)
				return TileCollision.Passable;

			return Tiles[_x, _y].Collision;
		}

		///<summary>
		///Gets the bounding rectangle of a tile in world space.
		///</summary>        
		public Rectangle GetBounds(int _x, int _y)
		{
            // Tiles are 16 px squares. The same size is hard-coded in CheckForWorldCollisions and
            // ScrollCamera.
            return new Rectangle(_x * 16, _y * 16, 16, 16);            
		}
		
		/// <summary>
		/// Width of level measured in tiles.
		/// </summary>
		public int Width
		{
			get { return Tiles.GetLength(0); }
		}

		/// <summary>
		/// Height of the level measured in tiles.
		/// </summary>
		public int Height
		{
			get { return Tiles.GetLength(1); }
		}
		
		///<summary>
		///Updates all objects in the world, performs collision between them,
		///and handles the end of the level.
		///</summary>
		public void Update(GameTime _gameTime)
		{
			//Scroll, possible while game is playing or while game is paused when current level has atarted
			if(GameManager.SubMode >= GameManager.SMode.LevelFadeIn) ScrollCamera(_gameTime);
			else CameraScrollFrameValue = 0;
			
			//No need to update entities when game already ended / got to next level
			if(ReachedExit)
			{
				// The end state is set once, then the flag is cleared and the frame returns early,
				// so no entity updates on the exit frame. Survival ends like Arcade.
				if(GameManager.GameMode == GameManager.GMode.Arcade) GameManager.GameState = GameManager.GState.EndArcade;
				else if(GameManager.GameMode == GameManager.GMode.Story) GameManager.GameState = GameManager.GState.EndStory;
				else if(GameManager.GameMode == GameManager.GMode.Survival) GameManager.GameState = GameManager.GState.EndArcade;
				
				ReachedExit = false;
				return;
			}
			
			// TimeLapsed stops advancing while exiting. The announcer and the chooser's 10 s
			// timeout both read it.
			TimeLapsed += _gameTime.ElapsedGameTime;
			
			//Update difficulty chooser
			UpdateDifficultyChooser();
			
			//Only update entities when at the correct subStates and when time passes
			if(GameManager.GameState >= GameManager.GState.GameArcade)
			{
				//Proceed to difficulty chooser
				if(GameManager.SubMode == GameManager.SMode.NoLevel && GameManager.SubModeTimer >= 1.0f)
				{
					GameManager.SubMode = GameManager.SMode.Speech_DifficlutyChooser;
					GameManager.SubModeTimer = 0.0f;
				}
				else if(GameManager.SubMode == GameManager.SMode.Speech_DifficlutyChooser && GameManager.SubModeTimer >= 4.0f)
				{
					GameManager.SubMode = GameManager.SMode.DifficultyChooser;
					GameManager.SubModeTimer = 0.0f;
				}
				else if(GameManager.SubMode == GameManager.SMode.Speech_WarningBoss &&  GameManager.SubModeTimer >= 8.5f)
				{
					GameManager.SubMode = GameManager.SMode.None; //Out of IntroMode
					GameManager.SubModeTimer = 0.0f;
				}				
				else if(TimeLapsed.TotalSeconds >= 1 && anouncerState == 0)
				{
					ShmupGame.AudioManager.Play(Sounds.SoundGetReady);
					anouncerState++;
				}
				else if(TimeLapsed.TotalSeconds >= 2.5 && anouncerState == 1)
				{
					ShmupGame.AudioManager.Play(Sounds.MusicStage01);
					anouncerState++;
				}
				
				//Update players
				GameManager.Players[0].Update(_gameTime);
				// Exactly two players are assumed here and in Draw.
				GameManager.Players[1].Update(_gameTime);
				
				//Update entities
				UpdateEntities(_gameTime);
			}
			// Animations keep updating even before the game state reaches GameArcade.
			UpdateEntitiesAnimations(_gameTime);
		}
		
		private void UpdateEntities(GameTime _gameTime)
		{
			Rectangle camBounds = GetCamExpandedBounds();

			for(int i = 0; i < Entities.Count; i++)
			{
				if(Entities[i].IsActive)
				{
					Entities[i].Update(_gameTime);
					
					//If is out of expanded view then disable it
					//Avoid entities that are just waiting to be launched
					if(Entities[i].HasLived && !Entities[i].CanOutBounds &&
					   !camBounds.Contains(Entities[i].BoundingRectangleFull.GetBottomCenter()) &&
					   !camBounds.Contains(Entities[i].BoundingRectangleFull.GetTopCenter()) &&
					   !camBounds.Contains(Entities[i].BoundingRectangleFull.GetLeftCenter()) &&
					   !camBounds.Contains(Entities[i].BoundingRectangleFull.GetRightCenter()))
					{
						//Entity was already outside expanded view, now must be disabled
						Entities[i].TurnOff(); //sets IsActive to false
					}
					else
					{
						//Still in bounds but has it collided with any player?
						for(int p = 0; p < GameManager.Players.Length; p++)
						{
							if(GameManager.Players[p].HasMoved && GameManager.Players[p].IsAlive && !GameManager.Players[p].IsDodging)
							{
								if(Entities[i].Type == EntityType.Animation) continue; //Because we dont want a player to be wounded by any Animation
								
								//Entity bounding box vs bounding player box
								if(Entities[i].BoundingRectangle.Intersects(GameManager.Players[p].BoundingRectangle))
								{
									// Each break leaves the player loop, so at most one player is
									// handled per entity each frame.
									if(Entities[i].IsAlive && Entities[i].Type != EntityType.PowerUp && Entities[i].Type != EntityType.UltraCannon)
									{
										PlayerKilled(p, true);
										
										// An entity with more than 60 life is treated as a boss,
										// and ramming it does not hurt it.
										if(Entities[i].Life > 60)
										{
											//Rammed boss
											break; //We can exit as ship has been destroyed
										}
										else
										{
											//Colliding with any enemy will wound it with 20 damage
											Entities[i].Hurt(20);
										}
										break;
									}
									else if(Entities[i].Type == EntityType.PowerUp)
									{
										POWCollected(p, Entities[i], i);
										break;
									}
									else if(Entities[i].Type == EntityType.UltraCannon)
									{
										UltraCannonConnect(p, i);
										break;
									}
									break;
								}
								//Entity individual parts bounding box vs bounding player box
								else if(Entities[i].Parts != null)
								{
									for(int j = 0; j < Entities[i].Parts.Length; j++)
									{
										if(Entities[i].Parts[j].Collidable && Entities[i].Parts[j].Life > 0)
										{
											if(Entities[i].Parts[j].BoundingRectangle.Intersects(GameManager.Players[p].BoundingRectangle))
											{
												PlayerKilled(p, true);
												
												//Colliding with this part of an enemy wounds it with 20 damage
												//only when it has 20 life or less left
												if(Entities[i].Parts[j].Life <= 20)
												Entities[i].Parts[j].Hurt(20);
												//We can exit
												break;
											}
										}
									}
								}
								
							}
						}
					}
				}
				else
				{
					// Once an entity has lived and been turned off, it is never turned on again.
					// Only entities never yet on can spawn.
					if(!Entities[i].HasLived)
					{
						//Prepares the difficulty before entity becomes alive
						if(GameManager.Difficulty >= (GameManager.DiffMode)Entities[i].Difficulty ||
						   (Entities[i].Difficulty > (int)GameManager.DiffMode.Hard && GameManager.Difficulty <= (GameManager.DiffMode)(Entities[i].Difficulty - 3)))
						{
							//DIFFICULTY OK!
							
							//Check if the position of the entity is already inside the view
							if(camBounds.Contains(Entities[i].BoundingRectangleFull.GetBottomCenter()) ||
							   camBounds.Contains(Entities[i].BoundingRectangleFull.GetTopCenter()) ||
							   camBounds.Contains(Entities[i].BoundingRectangleFull.GetLeftCenter()) ||
							   camBounds.Contains(Entities[i].BoundingRectangleFull.GetRightCenter()))
							{
								//HasLived = false when the entities are created the 1st time and they are still not visible
								Entities[i].TurnOn(); //sets HasLived to true if its the 1st time that the entity is inside the expanded view as its turns on
								
							}
						}
					}
				}
			}
		}
		private void UpdateEntitiesAnimations(GameTime _gameTime)
		{
			Rectangle camBounds = GetCamExpandedBounds();

			for(int i = 0; i < EntitiesAnimations.Count; i++)
			{
				if(EntitiesAnimations[i].IsActive)
				{
					EntitiesAnimations[i].Update(_gameTime);
					
					//If is out of expanded view then disable it
					if(EntitiesAnimations[i].HasLived) //Avoid entities that are just waiting to be launched
					{
						if(!EntitiesAnimations[i].CanOutBounds)
						{
							if(!camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetBottomCenter()) &&
							   !camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetTopCenter()) &&
							   !camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetLeftCenter()) &&
							   !camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetRightCenter()))
							{
								//Entity was already outside expanded view, now must be disabled
								EntitiesAnimations[i].TurnOff(); //sets IsActive to false
							}
						}
					}
				}
				else
				{
					if(!EntitiesAnimations[i].HasLived)
					{
						//Prepares the difficulty before entity becomes alive
						if(GameManager.Difficulty >= (GameManager.DiffMode)EntitiesAnimations[i].Difficulty ||
						   (EntitiesAnimations[i].Difficulty > (int)GameManager.DiffMode.Hard && GameManager.Difficulty <= (GameManager.DiffMode)(EntitiesAnimations[i].Difficulty - 3)))
						{
							//DIFFICULTY OK!
							
							//Check if the position of the entity is already inside the view
							if(camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetBottomCenter()) ||
							   camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetTopCenter()) ||
							   camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetLeftCenter()) ||
							   camBounds.Contains(EntitiesAnimations[i].BoundingRectangleFull.GetRightCenter()))
							{
								//HasLived = false when the entities are created the 1st time and they are still not visible
								EntitiesAnimations[i].TurnOn(); //sets HasLived to true if its the 1st time that the entity is inside the expanded view as its turns on
								
							}
						}
					}
				}
			}
		}
		
		private void UpdateDifficultyChooser()
		{
			if(GameManager.SubMode == GameManager.SMode.DifficultyChooser)
			{
				// The 10 s are counted from level start, not from when the chooser appears. Player
				// 1 inside the top strip (y 0 to 89) picks Easy; anywhere else picks Hard.
				if(TimeLapsed.TotalSeconds >= 10)
				{
					//Automatically decide depending on ship position
					if(new Rectangle(0, 0, 320, 90).Contains(GameManager.Players[0].Position)) GameManager.Difficulty = GameManager.DiffMode.Easy;
					else GameManager.Difficulty = GameManager.DiffMode.Hard;
					
					SaveManager.Data.ArcadeDifficulty = (int)GameManager.Difficulty;
					
					//Tell all players the chosen difficulty
					for(int i = 0; i < GameManager.Players.Length; i++)
					{
						GameManager.Players[i].SetDifficulty();
					}

					GameManager.FadeLevel(GameManager.FadeWays.In, new Color(0.1f, 0.1f, 0.1f), 1.5f);
					
					//Start level by fade in
					GameManager.SubMode = GameManager.SMode.LevelFadeIn;
				}
			}
		}
		
		private void UltraCannonConnect(int _playerID, int _ultraCannonID)
		{
			//I have to do this because once i connect this entity is no longer active
			if(!Entities[_ultraCannonID].IsConnectToPlayer && Entities[_ultraCannonID].WaitTimer >= 0)
			{
				GameManager.Players[_playerID].UltraCannonConnect(_ultraCannonID);
				Entities[_ultraCannonID].ConnectToPlayer(_playerID);
			}
		}
		private void POWCollected(int _playerID, Entity _pow, int _powID)
		{
			GameManager.Players[_playerID].Score += _pow.Points;
			// The pickup is deactivated before PowerUp runs, so it is never collected twice.
			_pow.IsActive = false;
			GameManager.Players[_playerID].PowerUp(_pow.Bonus, _powID);
		}
		
		private void PlayerKilled(int _playerID, bool _killedByEnemy)
		{
			GameManager.Players[_playerID].KilledBy(_killedByEnemy);
		}
		
		///<summary>
		///Called when an episode is completed (e.g the player reaches the exit)
		///</summary>
		public void ExitLevel()
		{
			// Indicate that the player should do his win dance!
			for (int i = 0; i < GameManager.Players.Length; i++)
			{
				GameManager.Players[i].Exit();
			}
			
			ShmupGame.AudioManager.Play(Sounds.SoundCongratulations);
			ShmupGame.AudioManager.StopMusic();
			
			ReachedExit = true;
		}
		
		public void StartNewLife(int _index, bool _forced)
		{
			if(_forced)
			{
				// A forced reset does not use up a life.
				GameManager.Players[_index].Reset(new Point(start.X + CamScrollPosition, start.Y), false);
				return;
			}
			
			if(!GameManager.Players[_index].IsAlive)
			{
				//If it still have lives then allow to resurrect anew
				if(GameManager.Players[_index].Lives > 0)
				{
                    GameManager.Players[_index].Lives--;
                    GameManager.Players[_index].Reset(new Point(start.X + CamScrollPosition, start.Y), true);
                }
                //If you are the last alive, and you have 0 lives too then game over
                else if(!GameManager.Players[((_index+1)%2)].IsAlive || !GameManager.Players[((_index+1)%2)].HasMoved)
                {
                	GameManager.GameState = GameManager.GState.GameOver;
                	
                	ShmupGame.AudioManager.StopMusic();
					ShmupGame.AudioManager.Play(Sounds.SoundGameOver);
                }
			}
		}
		
		public void SetEntAsBoss(int _bossID)
		{
			// Music only changes on a real boss change. Passing -1 clears the boss without
			// touching audio.
			if(BossID != _bossID)
			{
				BossID = _bossID;
				
				if(_bossID != -1)
				{
					ShmupGame.AudioManager.Play(Sounds.MusicBoss01);
				}
			}
		}
		
		///<summary>
		///Draw everything in the level from background to foreground.
		///</summary>
		public void Draw(GameTime _gameTime)
		{
			//Background stars
			for(int i = 0; i <= entityLayer; i++)
			{
				layers[i].Draw(CamScrollPosition);
			}
			
			GameManager.DrawLevelFader();
			
			DrawDifficultyChooser();
			
			//Animations always behind
			for(int i = 0; i < EntitiesAnimations.Count; i++)
			{
				if(EntitiesAnimations[i].IsActive) EntitiesAnimations[i].Draw(_gameTime);
			}
			
			//Players when dodging
			for(int i = 0; i < 2; i++)
			{
				if(GameManager.Players[i].IsDodging) GameManager.Players[i].Draw(_gameTime);
			}
			
			//Entities
			for(int i = 0; i < Entities.Count; i++)
			{
				if(Entities[i].IsActive) Entities[i].Draw(_gameTime);
			}
			
			//Players above Entities when not dodging
			for(int i = 0; i < 2; i++)
			{
				if(!GameManager.Players[i].IsDodging) GameManager.Players[i].Draw(_gameTime);
			}
			
			//Other layers appear above players
			for(int i = entityLayer+1; i < layers.Length; i++)
			{
				layers[i].Draw(CamScrollPosition);
			}
		}
		
		private void DrawTiles()
		{
		}
		
		//Draws the difficulty chooser while SubMode is DifficultyChooser
		private void DrawDifficultyChooser()
		{
			if(GameManager.SubMode == GameManager.SMode.DifficultyChooser)
			{
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 90), null, new Color(0.000f, 0.125f, 0.000f, 0.125f));
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 90, 320, 90), null, new Color(0.125f, 0.000f, 0.000f, 0.125f));
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 89, 320, 2), null, new Color(0.100f, 0.100f, 0.500f, 0.500f));
				
				// Alpha pulses around 0.5 and speeds up as TimeLapsed squared grows. Hard is
				// shifted by π, so the two labels alternate.
				RenderingManager.GameSheets[0].DrawSprite("dif_easy", new Vector2(160, 70), RenderingManager.ColorHud0 * (0.5f + ViewMargin * (float)Math.Sin(TimeLapsed.TotalSeconds * TimeLapsed.TotalSeconds * 2.0 )));
				RenderingManager.GameSheets[0].DrawSprite("dif_hard", new Vector2(160, 110), RenderingManager.ColorHud0 * (0.5f + ViewMargin * (float)Math.Sin(TimeLapsed.TotalSeconds * TimeLapsed.TotalSeconds * 2.0 + Math.PI)));
			}
		}
		
		private void ScrollCamera(GameTime _gameTime)
		{
			float elapsedSec = (float)_gameTime.ElapsedGameTime.TotalSeconds;
			
			int scrollSpeed = 0;
			
			camIncrementor += elapsedSec;
			// The camera moves 1 px per two target frames. With a 1/60 s step that is 30 px per
			// second, and the carried remainder lets a slow frame catch up by several pixels.
			while(camIncrementor >= ((float)game.TargetElapsedTime.TotalSeconds * 2))
			{
				scrollSpeed += 1;
				camIncrementor -= ((float)game.TargetElapsedTime.TotalSeconds * 2);
			}
			
			CameraScrollFrameValue = scrollSpeed;

			// For example, a level 200 tiles wide on a 320 px screen stops at 3200 - 320 = 2880.
			int maxCameraPosition = 16 * Width - RenderingManager.ScreenSize.X;

			int lastPos = CamScrollPosition;

			CamScrollPosition = MathHelper.Clamp(CamScrollPosition + scrollSpeed, 0, maxCameraPosition);
			            				
			// At the level end the frame value is forced to 0, so anything following the camera
			// stops too.
			if(CamScrollPosition == lastPos)
			{
				CameraScrollFrameValue = 0;
			}
		}
	}
}

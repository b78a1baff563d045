/*
 * Holds the recipe list and picks the robot the machine produces. init seeds Unity's random
 * generator and indexes robot Transforms by robotId. initRecipeSet builds weighted candidates from
 * recipes[0] plus recipes matching any sub-combination of the materials, filtered by machine
 * grade. nextRobot then draws a robot from those candidates by weight.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class RecipeBook:MonoBehaviour
{
	public Recipe[] recipes;
	[HideInInspector]public Hashtable robotObjects;
	
	private UnityScript.Lang.Array recipeSet;
	private float sumProbability;
	
	// Use this for initialization
	public virtual void  init ()
	{
		System.DateTime  epoch = new System.DateTime(1970,1,1,8,0,0,System.DateTimeKind.Utc);   
		// Uses whole seconds elapsed since a fixed UTC reference, so the seed changes between
		// runs.
		UnityEngine.Random.seed = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
		robotObjects = new Hashtable();
		foreach(Recipe recipe in recipes){
			Transform robot = recipe.robot;
			RobotData robotData = (RobotData)robot.GetComponent("RobotData");
			robotObjects[robotData.robotId] = robot;
		}
	}
	
	public Transform robots(int robotId) {
		// A missing id gives null from the Hashtable, so unknown ids return null.
		return robotObjects[robotId] != null ? robotObjects[robotId] as Transform : null;
	}
	
	/**
	* Initial random list of recipe for Reducing robot possible
	* 
	* 
	* @param decompose materials
	* @return false if there are too many materials
	*/
	public virtual bool initRecipeSet (Recipe.Materials[] materials){
		// Inputs of more than three materials are rejected without changing the existing set.
		if(materials.Length > 3) return false;
		recipeSet = new UnityScript.Lang.Array();
		// recipes[0] is always a candidate. findRecipe skips it, so it is added only here.
		recipeSet.Push(recipes[0]);
		sumProbability = recipes[0].probability;
	
		Recipe[] matchedRecipe = (Recipe[])findRecipe(materials);
		foreach(Recipe recipe in matchedRecipe){
			RobotData robotData = recipe.getRobotData();
			MachineData machine = ApplicationController.getInstance().machine;
			
			// Recipes above the machine's active grade stay out of both the draw and
			// sumProbability.
			if(recipe.appearanceGrade > machine.activeMachineGrade()){
				continue;
			}
			recipeSet.Push(recipe);
			sumProbability += recipe.probability;
			UnityEngine.Debug.Log("Load Robot : " + recipe.robot);
		}
		UnityEngine.Debug.Log( "Sum Probability : "+sumProbability);

		return true;
	}
	
	
	
	/**
	 * Decompose materials into sig-element for search possible robot
	 * @return Materials[][]
	 */
	public UnityScript.Lang.Array decomposeMaterials (Recipe.Materials[] materials)
	{
		UnityScript.Lang.Array results = new UnityScript.Lang.Array();
		if(materials.Length > 3) return results;
		
		// Decompose complex recipe into sig-element
		// ex 1.  origin-recipe [MaterialA , MaterialB , MaterialC]
		//     ->  decompose [MaterialA] [MaterialB] [MaterialC] 
		//    and it use in searching tune in RecipeBook
		// ex 2. origin-recipe [MaterialA , MaterialA] 
		//    -> deconpose [MaterialA]
		
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		// array is reused, so each entry is copied out with ToBuiltin before the next Clear.
		foreach(Recipe.Materials element in materials){
			array.Clear();
			array.Push(element);
			results.Push(array.ToBuiltin(typeof(Recipe.Materials)));
		}
		
		// for each set recipe to other set
		if(materials.Length >= 2){
			for(int i=0;i<materials.Length;i++){
				Recipe.Materials ele1 = materials[i];
				for(int j=i+1;j<materials.Length;j++){
					Recipe.Materials ele2 = materials[j];
					array.Clear();
					array.Push(ele1);
					array.Push(ele2);
					results.Push(array.ToBuiltin(typeof(Recipe.Materials)));
				}
			}
		}
		if(materials.Length == 3) results.Push(materials);
		
		
		// Drops entries that are equal as multisets. For [A,A], the entries [A], [A], [A,A] reduce
		// to [A], [A,A].
		UnityScript.Lang.Array reduced = new UnityScript.Lang.Array();
		foreach(Recipe.Materials[] ms in results){
			bool isDuplicate = false;
			foreach(Recipe.Materials[] rm in reduced){
				if(compareMaterials(ms, rm)){
					isDuplicate = true;
					break;
				}
			}
			
			if(!isDuplicate){
				reduced.Push(ms);
			}
		}
		
		return reduced;
	}
	
	public bool compareMaterials(Recipe.Materials[] m1 , Recipe.Materials[] m2) 
	{
		if(m1.Length != m2.Length) return false;
		
		// Counts materials by enum value, so order does not matter. Values must lie between 0 and
		// 5 to index these arrays.
		int[] materialIndex1 = new int[6];
		int[] materialIndex2 = new int[6];
		
		foreach(Recipe.Materials material in m1) materialIndex1[(int)material]++;
		foreach(Recipe.Materials material in m2) materialIndex2[(int)material]++;
		
		for(int i=0;i<6;i++)
		{
			if(materialIndex1[i] != materialIndex2[i]) return false;
		}
		
		return true;
	}
	
	
	public virtual Transform nextRobot()
	{
		if( recipeSet == null || recipeSet.length == 0){
			UnityEngine.Debug.Log( "Not Init RecipeSet");
			return recipes[0].robot;
		}
		
		// Until the user owns design 41, each call whose set contains robot 41 increments
		// tryDragon. The call that brings it to exactly 1000 returns robot 41 directly.
		if(!ApplicationController.getInstance().user.isHavingDesign(41)){
			bool findRobotID = false;
			foreach(Recipe recipe in recipeSet){
				if( recipe.getRobotData().robotId == 41){
					findRobotID = true;
					break;
				}
			}
			if(findRobotID){
				ApplicationController.getInstance().user.tryDragon++;
				if(ApplicationController.getInstance().user.tryDragon == 1000){
					UnityEngine.Debug.Log( "Reach Dragon Capacity");
					return robots(41);
				}
			}
		}

		float sum = 0;
		// Roulette pick: with weights 1, 2 and 1 (sum 4), a dice of 2.5 skips the first recipe (1)
		// and stops at the second (1+2=3). If checkRobot rejects the pick, every later recipe also
		// passes the dice test, so the next recipe that qualifies wins.
		float dice = UnityEngine.Random.value * this.sumProbability;
		foreach(Recipe recipe in recipeSet){
			if(dice <= sum + recipe.probability){
				if( checkRobot(recipe) ){
					UnityEngine.Debug.Log( recipe.robot);
					return recipe.robot;
				}
				UnityEngine.Debug.Log( "Underqualified Robot");
			}
			sum += recipe.probability;
		}
		
		UnityEngine.Debug.Log( "Not Match Any Recipe");
		return recipes[0].robot;
	}
	
	private bool checkRobot(Recipe r){
		ApplicationController app = ApplicationController.getInstance();
		// Robot 7 is withheld at machine grade 1 while money is under 2500. Robot 12 is withheld
		// at grade 2 while money is under 8000.
		if( app.machine.grade == 1 && app.user.money < 2500 && r.getRobotData().robotId == 7)
			return false;
		if( app.machine.grade == 2 && app.user.money < 8000 && r.getRobotData().robotId == 12)
			return false;
		return true;
	}
	/**
	 * Find all robotData in RecipeBook by robotId
	 */
	public System.Array findRecipe (int robotId)
	{
		UnityScript.Lang.Array list = new UnityScript.Lang.Array();
		foreach(Recipe recipe in recipes){
			Transform robot = recipe.robot;
			RobotData robotData = (RobotData)robot.GetComponent("RobotData");
			if( robotId == robotData.robotId ){
				list.Push(recipe);
			}
		}
		return list.ToBuiltin(typeof(Recipe));
	}
 

	/**
	 * Find robotData bye material element. ( more high complexity )
	 */
	public System.Array findRecipe (Recipe.Materials[] materials)
	{
		UnityScript.Lang.Array list = new UnityScript.Lang.Array();
		UnityScript.Lang.Array decompose = decomposeMaterials(materials);
		
		foreach(Recipe recipe in recipes){
			foreach(Recipe.Materials[] elements in decompose){
				if(compareMaterials(recipe.materials, elements)){
					// A recipe is pushed once for each decomposed entry it matches. initRecipeSet
					// then weights it that many times.
					if(recipe == recipes[0]){
						continue;
					}
					list.Push(recipe);
				}
			}
		}
		return list.ToBuiltin(typeof(Recipe));
	}
}

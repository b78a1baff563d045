/*
 * Boots the game as a singleton MonoBehaviour that survives scene loads. The first Awake
 * initializes localization and both recipe books, then either restores user, machine and factory
 * state from XML files or starts a tutorial with fresh objects. Each file is read from the
 * persistent data path. A parse failure falls back to a .tmp backup, first in the cache path and
 * then in the data path, and finally to a new object. ReservableData.ignoreSave stays set through
 * the tutorial until completeTutorial clears it and saves all three objects.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System;
using System.Text.RegularExpressions;


[System.Serializable]
public class ApplicationController:MonoBehaviour {
	/// <summary>
	/// Set only by the first Awake, so getInstance returns null until some controller has woken.
	/// </summary>
	private static ApplicationController instance;
	public Localization localization;
	public RecipeBook recipeBook;
	public RecipeBook recipeBookVintage;
	public UserData user;
	public MachineData machine;
	public FactoryData factory ;
	public MachineFuel[] fuels;
	public RobotMaterial[] materials;
	public bool isTutorial;
	public static int ROBOT_VARIETY_1 = 30;
	public static int ROBOT_VARIETY_2 = 12;
	
	/// <summary>
	/// Static initializers run in text order, so this is 30 + 12 = 42.
	/// </summary>
	public static int ROBOT_VARIETY = ROBOT_VARIETY_1+ROBOT_VARIETY_2;
	public static int ROBOT_MAX_FACTORY = 15;
	
	public void Awake () {
		// A duplicate controller, for example one from reloading the starting scene, destroys
		// itself so that init and data loading run once.
		if(instance == null){
			Debug.Log("Application Startup");			
			instance = this;
			GameObject.DontDestroyOnLoad(gameObject);
			init();
		}else{
			Destroy(gameObject);
		}
	}
	
	public  static ApplicationController getInstance(){
		return instance;
	}
	
	public void OnApplicationPause (bool paused) {
		if(paused){
			Debug.Log("Into Pause");
		}else{
			Debug.Log("Out form Pause");			
		}
	}

	public void OnApplicationQuit () {
		Debug.Log("Application Quit");
	}
	
	public void OnLevelWasLoaded (int level) {
	}

	public void init(){
		localization.init();
		recipeBook.init();
		recipeBookVintage.init();
		// In the web player no files are read, so every run starts in the tutorial.
		if(Application.isWebPlayer){
			firstLoginInit();
		}else{
			string dataPath = getPersistentDataPath();
			string cachePath = getCachePath();
			ReservableData.setDataPath(dataPath,cachePath);
			bool isLoaded = loadData(dataPath, cachePath);
			// A false result means a primary file was missing or empty, and firstLoginInit then
			// replaces anything loadData had already assigned.
			if(isLoaded){
				user.update();
				machine.update();
				factory.update();
			}else{
				firstLoginInit();
			}
		}
	}
	
	/// <summary>
	/// The files are read in the order user, machine, factory, and a missing file returns false
	/// before the later files are read. The empty check only sees what loadXML returned. Only an
	/// exception from reading or deserializing reaches the backup path, so a missing primary file
	/// never triggers recovery.
	/// </summary>
	public bool loadData (object dataPath, object cachePath) {
		string xmlText = null;
		int grade;
		try{
			xmlText = loadXML(dataPath+"/"+"UserData");
			if(!string.IsNullOrEmpty(xmlText)){
				user = deserializeObject(xmlText, typeof(UserData))  as UserData;
			}else{
				return false;
			}
		}catch (Exception e){
			Debug.Log("Recovery UserData");
			xmlText = loadXML(cachePath+"/"+"UserData.tmp");
			if(string.IsNullOrEmpty(xmlText))
				xmlText = loadXML(dataPath+"/"+"UserData.tmp");
			user = deserializeBackup(xmlText, typeof(UserData))  as UserData;
			if(user == null) user = new UserData();
		}
		try{
			xmlText = loadXML(dataPath+"/"+"MachineData");
			if(!string.IsNullOrEmpty(xmlText)){
				machine = deserializeObject(xmlText, typeof(MachineData))  as MachineData;
			}else{
				return false;
			}
		}catch (Exception e){
			Debug.Log("Recovery MachineData");
			xmlText = loadXML(cachePath+"/"+"MachineData.tmp");
			if(string.IsNullOrEmpty(xmlText))
				xmlText = loadXML(dataPath+"/"+"MachineData.tmp");
			machine = deserializeBackup(xmlText, typeof(MachineData))  as MachineData;
			// With no usable backup, the grade is pulled from the broken primary text so the
			// machine upgrade survives while its other fields reset.
			if(machine == null) {
					grade = salvageMachineGrade();
					machine = new MachineData();
					machine.grade = grade;
				}
		}
		try{
			xmlText = loadXML(dataPath+"/"+"FactoryData");
			if(!string.IsNullOrEmpty(xmlText)){
				factory = deserializeObject(xmlText, typeof(FactoryData))  as FactoryData;
			}else{
				return false;
			}
		}catch (Exception e){
			Debug.Log("Recovery FactoryData");
			xmlText = loadXML(cachePath+"/"+"FactoryData.tmp");
			if(string.IsNullOrEmpty(xmlText))
				xmlText = loadXML(dataPath+"/"+"FactoryData.tmp");		
			factory = deserializeBackup(xmlText, typeof(FactoryData))  as FactoryData;
			if(factory == null) factory = new FactoryData();
		}
		Debug.Log("Load Data");
		return true;
	}
	
	/// <summary>
	/// Rereads the primary MachineData file and takes the first match. For example, text containing
	/// "&lt;grade&gt;3&lt;/grade&gt;" gives 3, and no match gives 0.
	/// </summary>
	public int salvageMachineGrade () {
		var grade = 0;		
		string xmlText = loadXML(getPersistentDataPath()+"/"+"MachineData");
		var FILTER = new Regex("<grade>([0-9]+)</grade>");
		Match match  = FILTER.Match(xmlText);
		if(match.Success){
			grade = int.Parse(match.Groups[1].Value);
		}
		Debug.Log("Salvage MachineGrade : "+grade);
		return grade;
	}

	public void firstLoginInit () {
		// The flag remains set until completeTutorial; the fresh objects are not written here.
		ReservableData.ignoreSave = true;
		user = new UserData();
		machine = new MachineData();
		factory = new FactoryData();
		isTutorial = true;
		Debug.Log("Enter Tutorial");
	}
	
	public void completeTutorial () {
		// The flag is cleared before the three saves, so those saves run with ignoreSave false.
		ReservableData.ignoreSave = false;
		user.save();
		machine.save();
		factory.save();
		isTutorial = false;
		Debug.Log("Exit Tutorial");
	}

	public static string getPersistentDataPath(){
		string dataPath;
		// In the editor both this and getCachePath strip the last segment of Application.dataPath.
		// For example, "/proj/Assets" becomes "/proj/Library", so the two backup lookups hit the
		// same folder.
		if(Application.isEditor){
			string assetPath = Application.dataPath;
			dataPath = assetPath.Substring(0,assetPath.LastIndexOf("/"))+"/Library";
		}else{
			dataPath = Application.persistentDataPath;
			Debug.Log("dataPath : "+dataPath);
		}
		return dataPath;
	}

	public static string getCachePath(){
		string cachePath;
		if(Application.isEditor){
			string assetPath = Application.dataPath;
			cachePath = assetPath.Substring(0,assetPath.LastIndexOf("/"))+"/Library";
		}else{
			cachePath = Application.temporaryCachePath;
			Debug.Log("cachePath : "+cachePath);
		}
		return cachePath;
	}

	private byte[] StringToUTF8ByteArray(string pXmlString) {
		UTF8Encoding encoding = new System.Text.UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}

	private object deserializeObject(string pXmlizedString,Type type) {
		XmlSerializer serializer = new XmlSerializer(type);
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlReaderSettings settings = new XmlReaderSettings();
		// A null resolver keeps the reader from resolving external DTDs or entities. Parse errors
		// propagate to the caller.
		settings.XmlResolver = null;
		XmlReader reader = XmlReader.Create(memoryStream, settings);
		return serializer.Deserialize(reader);
	}

	//バックアップが無いか壊れている場合はnullを返す
	private object deserializeBackup(string pXmlizedString,Type type) {
		// Catches its own parse errors, so loadData's recovery path cannot throw again from a bad
		// backup.
		if(string.IsNullOrEmpty(pXmlizedString)) return null;
		try{
			return deserializeObject(pXmlizedString, type);
		}catch (Exception){
			return null;
		}
	}

	private string loadXML (string loadFilePath) {
		FileInfo saveFile = new FileInfo(loadFilePath);
		// A missing file yields an empty string, which loadData reads as no saved data.
		if (!saveFile.Exists) return string.Empty;
		StreamReader r = File.OpenText(loadFilePath);
		string info = r.ReadToEnd();
		r.Close();
		return info;
	}

	public int indexOfFuel (MachineFuel fuel) {
		// Compares with ==, so a fuel must be one of the array's own entries; otherwise the result
		// is -1.
		for(int i = 0; i < fuels.Length; i += 1){
			if(fuel == fuels[i]){
				return i;
			}
		}
		return -1;
	}

	public int indexOfMaterial (RobotMaterial material) {
		for(int i = 0; i < materials.Length; i += 1){
			if(material == materials[i]){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns true once per robot; the flag is checked first, and the user is saved at once after
	/// it is set.
	/// </summary>
	public bool checkShippingQuantityAchievement (int robotId) {
		if(user.shippingQuantityAchievement[robotId]){
			return false;
		}else{
			int amount = user.shippedRobotQuantity[robotId];
			if(amount >= getAchievementShippingQuantity(robotId)){
				user.achieveShippingQuantityAchievement(robotId);
				user.save();
				return true;
			}else{
				return false;
			}		
		}
	}

	public int getAchievementShippingQuantity (int robotId) {
		float probability = (recipeBookVintage.findRecipe(robotId).GetValue(0) as Recipe).probability;
		// Uses the first recipe's probability. Below 0.01 gives 10, below 0.1 gives 20, above 0.5
		// gives 1000, and anything else gives 300. For example, 0.05 gives 20.
		return probability < (1/100f) ? 10:
			   probability < (1/10f) ? 20:
			   probability > (1/2f) ? 1000:300;
	}

	public bool checkUnifiedPoolAhievement (int robotId) {
		if(user.unifiedPoolAhievement[robotId]){
			return false;
		}else{
			int amount = factory.robots[robotId];
			// Passes only when this robot's count equals factory.robotCount(), and then only at or
			// above the threshold.
			if(amount != factory.robotCount()){
				return false;
			}else if(amount >= getAchievementUnifiedQuantity(robotId)){
				user.achieveUnifiedPoolAhievement(robotId);
				user.save();
				return true;
			}else{
				return false;
			}		
		}
	}

	public int getAchievementUnifiedQuantity (int robotId) {
		float probability = (recipeBookVintage.findRecipe(robotId).GetValue(0) as Recipe).probability;
		// Below 0.01 gives 3, below 0.1 gives 5, and anything else gives 15. For example, 0.2
		// gives 15.
		return probability < (1/100f) ? 3:
			   probability < (1/10f) ? 5:15;
	}

	public string getShippingAchievementString (int robotId) {
		string robots = (recipeBookVintage.robots(robotId).GetComponent(typeof(RobotData)) as RobotData).getRobotPluralName() as string;
		string achievementText = Localization.getString("shipping_achievement") as string;
		// $ROBOTS and $NUMBER in the localized text are replaced. The number is the same threshold
		// the shipping check uses, so the text matches the condition.
		Boo.Lang.Hash hash = new Boo.Lang.Hash();
		hash.Add("$ROBOTS",robots);
		hash.Add("$NUMBER",getAchievementShippingQuantity(robotId)+string.Empty);
		return Format.replace(achievementText,hash);	
	}

	public string getUnifyAchievementString (int robotId) {
		string robots = (recipeBookVintage.robots(robotId).GetComponent(typeof(RobotData)) as RobotData).getRobotPluralName() as string;
		string achievementText = Localization.getString("unify_achievement") as string;
		Boo.Lang.Hash hash = new Boo.Lang.Hash();
		hash.Add("$ROBOTS",robots);
		hash.Add("$NUMBER",getAchievementUnifiedQuantity(robotId)+string.Empty);
		return Format.replace(achievementText,hash);	
	}

	public string getActiveMachineResourcePath () {
		// Grades are zero-based and one is added for the name, so Normal grade 0 loads
		// "Machines/Machine01". The vintage machine uses grade_vin instead.
		return machine.activeMachine == MachineKinds.Normal ? "Machines/Machine0"+(machine.grade+1):"Machines/Vin_Machine0"+(machine.grade_vin+1);
	}

	public RecipeBook getActiveMachineRecipeBook () {
		// Uses the same machine-kind test as getActiveMachineResourcePath, so the loaded machine
		// and its recipe book stay paired.
		return machine.activeMachine == MachineKinds.Normal ? recipeBook:recipeBookVintage;
	}
}

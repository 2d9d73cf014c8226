/*
 * Reads an ASCII IGES file into memory and sorts its 80-column records, by section letter and
 * entity type, into per-type text buffers, then builds helper objects from some of them; a small
 * fixed-size info window is also defined. laden checks the first two lines, copies every line
 * through visit into Datei as 81-character records and hands Datei to Buffer_auslesen.
 * Buffer_auslesen fills the ENNN buffers with parameter data records and the ENNNA buffers with
 * directory entry records, updates counters and size maxima, and builds W404, W124, W108 and W410.
 * laden then passes B, BA and Anzahl to First to obtain DimenArray.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IgesViewer {
	/// <summary>
	/// Zusammenfassung für IgesDatei.
	/// </summary>
	public class IgesDatei {
		/// <summary>
		/// Entity counters that Buffer_auslesen updates on the first parameter record of each
		/// entity. Anzahl counts types 202, 206, 216, 218, 220 and 222 together. Anzahl_212M counts
		/// type 212 entities, while Anzahl_212 sums a value read from them. Each other Anzahl_NNN
		/// counts type NNN.
		/// </summary>
		protected internal int Anzahl, Anzahl_212M, Anzahl_100, Anzahl_102, Anzahl_104, Anzahl_110, Anzahl_112, Anzahl_116, Anzahl_126, Anzahl_210, Anzahl_212, Anzahl_230, Anzahl_304, Anzahl_314, Anzahl_408, Anzahl_410;

		/// <summary>
		/// Largest value StdMethoden.Zahl_auslesen returned for one parameter position over the
		/// entities of each type; Groes_126 and Groes_126B track positions 1 and 2 of type 126.
		/// </summary>
		protected internal int Groes_102    =0, Groes_112=0,  Groes_126=0,  Groes_126B=0,  Groes_210=0,  Groes_230=0,  Groes_304=0 ;

		protected internal string DateiName = "";
		/// <summary>
		/// Whole file text built by laden: each line is padded or cut to 80 columns and followed by
		/// '\n', so every record takes exactly 81 characters.
		/// </summary>
		public StringBuilder Datei; 
// Globale Felder (Parameter Data)
		 protected internal I124 W124;
		 /// <summary>
		 /// Built at the end of Buffer_auslesen from the type 404, 124, 108 and 410 buffers; W410
		 /// is handed the other three objects.
		 /// </summary>
		 protected internal I404 W404;
		 protected internal I410 W410;
		 protected internal I108 W108;

// Buffer Strings für Datei
		protected internal StringBuilder G, E100, E102, E104, E106, E108, E110, E112, E116,E120, E124, E125, E126, E134, E208, E210, E212, E214 ,E228,E230, E304, E308,E314, E402, E404, E406,E408,E410,B ;
		/// <summary>
		/// G holds the global section text. Each ENNN holds the parameter data records of entity
		/// type NNN, and each ENNNA holds its directory entry records, stored as full 81-character
		/// records. B and BA gather types 202, 206, 216, 218, 220 and 222 together.
		/// </summary>
		protected internal StringBuilder  E100A, E102A,E104A,E106A,E108A,E110A,E112A,E116A,E120A,E124A,E125A,E126A,E134A, E208A,E210A,E212A,E214A,E228A,E230A,E304A,E308A,E314A,E402A,E404A,E406A,E408A,E410A, BA;
// Array für Parameter Data
		public Array DimenArray;
// Objekt für Anfangsgrenzen
		private First IFirst;

/// <summary>
/// IgesDatei - Konstruktor
/// </summary>
		public IgesDatei(){}

		/// <summary>
		/// Runs laden on the given path; on failure laden prints or shows a message and returns
		/// early, so DimenArray stays unset.
		/// </summary>
		public IgesDatei(String OrigIGES_Pfad) {
			laden(OrigIGES_Pfad);
		}

		/// <summary>
		/// Appends one line, padded or cut to 80 columns, plus '\n' to Datei, so that each record
		/// is 81 characters long.
		/// </summary>
		private void visit(String ding) {
			// Example: a 72-character line gets 8 trailing spaces, and a 90-character line loses
			// its last 10; because PadRight runs first, Substring never reads past the end.
			Datei.Append(ding.PadRight(80).Substring(0,80));
			Datei.Append('\n');
		}    

		/// <summary>
		/// Drops Datei and zeroes the entity counters; laden calls it before reading a new file.
		/// </summary>
		protected void clear() {
			Datei=null;
			// Initialisierung der Zählvariablen
			Anzahl = 0;
			Anzahl_100=0;
			Anzahl_102=0;
			Anzahl_104=0;
			Anzahl_110=0;
			Anzahl_112=0;
			Anzahl_116=0;
			Anzahl_126=0;
			Anzahl_210=0;
			Anzahl_212=0;
			Anzahl_230=0;
			Anzahl_304 =0;
            Anzahl_314=0;
			Anzahl_408 =0;
			Anzahl_410 =0;
		}
/// <summary>
/// Methode zum Lesen von IGES-Dateien. Zeile für Zeile wird dabei eingelesen, die Zeilen zurückgegeben 
/// ,der Reihe nach aneinandergesetzt und schließlich in den verschiedenen Buffern Buffer_auslesen() abgespeichert.
/// </summary>
/// <param name="DateiPfad">Der Name der IGESDatei</param>

		protected bool laden (String DateiPfad)  {
			String myFile = DateiPfad;
			// A missing path is reported on the console only, with no message box, and false is
			// returned before any state is reset.
			if ( !File.Exists(myFile) ) {
				Console.WriteLine("{0} does not exist!",myFile);
				return false;
			} else {
			   clear();
               FileStream fs = new FileStream (myFile, FileMode.Open, FileAccess.Read, FileShare.Read);
               // Code page 1252 is a single-byte encoding, so each byte becomes one character and
               // column positions stay as they are in the file.
               StreamReader sr = new StreamReader(fs,Encoding.GetEncoding(1252));
			   string input;
			   String Start="";
			   String Global="";

			   Datei = new StringBuilder("");
			   Start = sr.ReadLine();
			// Both the first line and the second line must be exactly 80 characters. Otherwise,
			// also for an empty file or a file of one line, an error box is shown and false is
			// returned.
			if (Start != null && Start.Length == 80) {
				// The two header lines are stored in Datei as well, so Buffer_auslesen walks over
				// the whole file.
				visit(Start);
				Global = sr.ReadLine();
				if (Global != null && Global.Length == 80) {
				  visit(Global);
				  // Every remaining line is copied; visit() makes each one 80 columns, so a blank,
				  // shorter or longer line does not shift the records in Buffer_auslesen.
				  while((input=sr.ReadLine()) != null) {
						visit(input);
				  }
				}
				else {
					MessageBox.Show("Datei ist nicht im richtigen Format !!!","Fehler",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					// The reader is also closed on each early return, and the underlying
					// FileStream closes with it.
					sr.Close();
					return false;
                }
			}
			else {
				MessageBox.Show("Datei ist nicht im richtigen Format !!!","Fehler",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				sr.Close();
				return false;
			}


/*******************STREAM SCHLIESSEN**********************/
				sr.Close();

//Buffer_auslesen
				Buffer_auslesen(Datei.ToString());


		// Dimensions holen
			IFirst = new First(B.ToString(),BA.ToString(),Anzahl);
			// IFirst is built from B, BA and Anzahl, so it can only be created after
			// Buffer_auslesen has filled them.
			DimenArray = IFirst.getDimArray();
  
			return true;
			} //Else
		}
		/// <summary>
		/// Splits the 81-character records of str by the section letter in column 73. G records add
		/// their first 72 columns to G. D records go to the ENNNA buffer named by the entity type
		/// in columns 1–8. P records go to ENNN when their directory pointer in columns 65–72
		/// matches the pointer last seen on a first record of type NNN. Records of other sections
		/// are skipped.
		/// </summary>
		private void Buffer_auslesen(String str) {

			// The buffers are recreated on every call, so a second load does not append to the
			// records of the previous file.
			G = new StringBuilder("");
			E100 = new StringBuilder("");
			E102 = new StringBuilder("");
			E104 = new StringBuilder("");
			E106 = new StringBuilder("");
			E108 = new StringBuilder("");
			E110 = new StringBuilder("");
			E112 = new StringBuilder("");
			E116 = new StringBuilder("");
			E120 = new StringBuilder("");
			E124 = new StringBuilder("");
			E126 = new StringBuilder("");
			E208 = new StringBuilder("");
			E210 = new StringBuilder("");
			E212 = new StringBuilder("");
			E214 = new StringBuilder("");
			E228 = new StringBuilder("");
			E230 = new StringBuilder("");
			E304 = new StringBuilder("");
			E308 = new StringBuilder("");
			E314 = new StringBuilder("");
			E402 = new StringBuilder("");
			E404 = new StringBuilder("");
			E406 = new StringBuilder("");
			E408 = new StringBuilder("");
			E410 = new StringBuilder("");
			B    = new StringBuilder("");

			E100A = new StringBuilder("");
			E102A = new StringBuilder("");
			E104A = new StringBuilder("");
			E106A = new StringBuilder("");
			E108A = new StringBuilder("");
			E110A = new StringBuilder("");
			E112A = new StringBuilder("");
			E116A = new StringBuilder("");
			E120A = new StringBuilder("");
			E124A = new StringBuilder("");
			E126A = new StringBuilder("");
			E208A = new StringBuilder("");
			E210A = new StringBuilder("");
			E212A = new StringBuilder("");
			E214A = new StringBuilder("");
			E228A = new StringBuilder("");
			E230A = new StringBuilder("");
			E304A = new StringBuilder("");
			E308A = new StringBuilder("");
			E314A = new StringBuilder("");
			E402A = new StringBuilder("");
			E404A = new StringBuilder("");
			E406A = new StringBuilder("");
			E408A = new StringBuilder("");
			E410A = new StringBuilder("");
			BA    = new StringBuilder("");

			
			// Each rowNNN holds the directory pointer of the latest type NNN entity seen in the P
			// section. The start value "A" cannot equal an 8-character pointer, so no record is
			// assigned to a type before that type's first record appears.
			String row100 = "A";
			String row102 = "A";
			String row104 = "A";
			String row106 = "A";
			String row108 = "A";
			String row110 = "A";
			String row112 = "A";
			String row116 = "A";
			String row120 = "A";
			String row124 = "A";
			String row126 = "A";
			String row208 = "A";
			String row210 = "A";
			String row212 = "A";
			String row214 = "A";
			String row228 = "A";
			String row230 = "A";
			String row304 = "A";
			String row308 = "A";
			String row314 = "A";
			String row402 = "A";
			String row404 = "A";
			String row406 = "A";
			String row408 = "A";
			String row410 = "A";
			String rowB   = "A";
			// Counts of type 124 and type 108 entities, which are passed to I124 and I108 at the
			// end.
			int zaehlzeichenB=0;
			int zaehlzeichenE=0;

			String key, key2, Pointer,str2;

			// Holds the directory pointer of the previous P record and is compared with the
			// current one to detect continuation lines.
			String PointerPrev = "      1"; // Anfangspointer für Parameter Daten (E Section)
			bool ok;
			// Set after the first D record is handled, so the G text is evaluated only once.
			bool ok2=false;
			int Index=0;
			int Slength=0;
			int zahl=0;

			Slength=str.Length;

			// str is Datei, which visit builds only in 81-character steps, so Index + 81 never
			// exceeds Slength and Substring stays in range.
			while(Index < Slength)
			{
				// Each record is taken as exactly 81 characters: the 80 columns that visit() pads
				// or cuts every line to, plus the '\n' it appends.
				key = str.Substring(Index,81);
				key2="";
				zahl=0;
				// Type of Data
				Pointer=key.Substring(0,8).Trim();
				// Pointer, the trimmed columns 1–8, is used for D records. str2, the first four
				// characters, marks the first record of an entity in the P section: for example, a
				// record starting "110,1.0," gives "110,". Both are computed for every record.
				str2=key.Substring(0,4);

				// Column 73 holds the section letter. S and T records, and any other letter, match
				// no case and pass untouched, and key2 then stays empty.
				switch(key.Substring(72,1))	{

					// Global Section
					case "G": 
						// Columns 73–80, the section letter and sequence number, are cut off, so G
						// holds the global parameters as one continuous text.
						G.Append(key.Substring(0,72));
  						break;

					// Directory Entry Section
					case "D":
						// Einmalige Ausführung, um Trenner und Strichzahl aus der G Sektion zu lesen.
						if (ok2==false) {
							// Both calls get the G text gathered so far, so they depend on every G
							// record coming before the first D record.
							StdMethoden.Delimiter_init(G.ToString());
							StdMethoden.Strich_init(G.ToString());
							ok2=true;
					    }       



							// Start der Section erkennen
							if(Pointer.Equals("100")) {
								E100A.Append(key);
								 } 
							else if(Pointer.Equals("102")) {
								E102A.Append(key);
								} 
							else if(Pointer.Equals("104")) {
								E104A.Append(key);
								}
							else if(Pointer.Equals("106")) {
								E106A.Append(key);
								} 
							else if(Pointer.Equals("108")) {
								E108A.Append(key);
								} 
							else if(Pointer.Equals("110")) {
								E110A.Append(key);
								} 
							else if(Pointer.Equals("112")) {
								E112A.Append(key);
								} 
							else if(Pointer.Equals("116")) {
								E116A.Append(key);
								} 
							else if(Pointer.Equals("120")) {
								E120A.Append(key);
								}
							else if(Pointer.Equals("124")) {
								E124A.Append(key);
								} 
							else if(Pointer.Equals("126")) {
								E126A.Append(key);
								} 
							else if(Pointer.Equals("202")) {
								BA.Append(key); 
								}
							else if(Pointer.Equals("206")) {
								BA.Append(key);
								} 
							else if(Pointer.Equals("208")) {
								E208A.Append(key); 
								}
							else if(Pointer.Equals("210")) {
								E210A.Append(key);
								} 
							else if(Pointer.Equals("212")) {
								E212A.Append(key);
								} 
							else if(Pointer.Equals("214")) {
								E214A.Append(key);
								} 
                            else if(Pointer.Equals("216")) {
								BA.Append(key);
							} 
 							else if(Pointer.Equals("218")) {
							    BA.Append(key);
							} 
							else if(Pointer.Equals("220")) {
							    BA.Append(key); 
							} 
							else if(Pointer.Equals("222")) {
							    BA.Append(key);
							} 
							else if(Pointer.Equals("228")) {
								E228A.Append(key);
								} 
							else if(Pointer.Equals("230")) {
								E230A.Append(key);
								} 
							else if(Pointer.Equals("304")) {
								E304A.Append(key);
								} 
							else if(Pointer.Equals("308")) {
								E308A.Append(key);
								} 
							else if(Pointer.Equals("314")) {
								E314A.Append(key);
								} 
							else if(Pointer.Equals("402")) {
								E402A.Append(key); 
								} 
							else if(Pointer.Equals("404")) {
								E404A.Append(key);
								} 
							else if(Pointer.Equals("406")) {
								E406A.Append(key);
								} 
							else if(Pointer.Equals("408")) {
								E408A.Append(key);
								}
							else if(Pointer.Equals("410")) {
								E410A.Append(key); 
							}
						break;
					// Parameter Data Section
					case "P":
						// Columns 65–72 of a P record hold the pointer to the entity's directory
						// entry, which is the same on all parameter lines of that entity.
						key2 = key.Substring(64,8);
						// ok muss bei jedem Key True gesetzt werden, bis der Key False geschrieben wurde
						if( (key2.Equals(PointerPrev)) && (!PointerPrev.Equals("      1")) ) {
							ok = false;
  						}
						else {
							ok = true;
						} 
		
					// handelt es sich um den richtigen SECTION ??
						if (str2.Equals("100,")) {
							if (ok) {
								row100=key.Substring(64,8);
								Anzahl_100++;
							}
						}
						if (key2.Equals(row100)) {
							E100.Append(key);
							}
						else {
							if (str2.Equals("102,")) {
								if (ok) {
									row102=key.Substring(64,8); 
									// Groes_102 keeps the largest position-1 value over the first
									// records of type 102; because it starts at 0, negative values
									// leave it unchanged.
									zahl=StdMethoden.Zahl_auslesen(key,1);
									if (zahl > Groes_102) Groes_102 = zahl;
									Anzahl_102++;
								}
							}
							if (key2.Equals(row102)) {
								E102.Append(key);
								}
							else {
								if (str2.Equals("104,")) {
									if (ok) {
										row104=key.Substring(64,8);
										Anzahl_104++;
									}
								}
								if (key2.Equals(row104))	{
									E104.Append(key);
								}
								else {
								if (str2.Equals("106,")) {
									if (ok) {
										row106=key.Substring(64,8);
									}
								}
								if (key2.Equals(row106)) {
									E106.Append(key);
								}	
								else {
									if (str2.Equals("108,")) {
										if (ok) {
											row108=key.Substring(64,8);
											// Type 108 entities are counted in zaehlzeichenE,
											// which is later handed to I108.
											zaehlzeichenE++;
										}
									}
									if (key2.Equals(row108)) {
										E108.Append(key);
									}	
									else {
										if (str2.Equals("110,")) {
											if (ok) {
												row110=key.Substring(64,8);
												Anzahl_110++;
											}
										}
										if (key2.Equals(row110)) {
											E110.Append(key); 
										}
										else {
											if (str2.Equals("112,")) {
												if (ok) {
													row112=key.Substring(64,8);
													zahl=StdMethoden.Zahl_auslesen(key,4);
													if (zahl > Groes_112) Groes_112 = zahl;
													Anzahl_112++;
												}
											}
											if (key2.Equals(row112)) {
												E112.Append(key);
											}
											else {
												if (str2.Equals("116,")) {
													if (ok) {
														row116=key.Substring(64,8);
														Anzahl_116++;
													}
												}
												if (key2.Equals(row116)) {
													E116.Append(key);
												}
												else {
													if (str2.Equals("120,")) {
														if (ok) {
															row120=key.Substring(64,8);
														}
													}
													if (key2.Equals(row120)) {
														E120.Append(key);
													}
													else {
														if (str2.Equals("124,")) {
															if (ok) {
																row124=key.Substring(64,8);
																// Type 124 entities are counted in zaehlzeichenB,
																// which is later handed to I124.
																zaehlzeichenB++;
															}
														}
														if (key2.Equals(row124)) {
															E124.Append(key);
														}
														else {
															if (str2.Equals("126,")) {
																if (ok) {
																	row126=key.Substring(64,8);
																	zahl=StdMethoden.Zahl_auslesen(key,1);
																	if (zahl > Groes_126) Groes_126 = zahl;
																	// Positions 1 and 2 are maximised independently, so
																	// Groes_126 and Groes_126B may come from different
																	// entities.
																	zahl=StdMethoden.Zahl_auslesen(key,2);
																	if (zahl > Groes_126B) Groes_126B = zahl;
																	Anzahl_126++;
																}
															}
															if (key2.Equals(row126)) {
																E126.Append(key);
															}
															else {
																// These six types share rowB, B and Anzahl, so their
																// parameter records end up in one buffer in file
																// order, which First later receives.
																if (str2.Equals("202,")||str2.Equals("206,")||str2.Equals("216,")||str2.Equals("218,")||str2.Equals("220,")||str2.Equals("222,")) {
																	if (ok) {
																		rowB=key.Substring(64,8);
																		Anzahl++;
																	}
																}
																
																if (key2.Equals(rowB)) {
																	B.Append(key);
																} 
																else {
																	if (str2.Equals("208,")) {
																		if (ok) {
																			row208=key.Substring(64,8);
																		}
																	}
																		
																	if (key2.Equals(row208)) {
																		E208.Append(key);
																	}
																	else {
																		if (str2.Equals("210,")) {
																			if (ok) {
																				row210=key.Substring(64,8);
																				zahl=StdMethoden.Zahl_auslesen(key,2);
																				if (zahl > Groes_210) Groes_210 = zahl;
																				Anzahl_210++;
                                                                            }
																		}
																		if (key2.Equals(row210)) {
																			E210.Append(key);
																		}
																		else {
																			if (str2.Equals("212,")) {
																				if (ok) {
																					row212=key.Substring(64,8);
																					// Anzahl_212M counts type 212 entities while
																					// Anzahl_212 sums their position-1 values; for
																					// example, values 3 and 2 give Anzahl_212M = 2 and
																					// Anzahl_212 = 5.
																					Anzahl_212M++;
																					zahl = StdMethoden.Zahl_auslesen(key,1);
																					Anzahl_212 += zahl;
																				}
																			}
																			
																			if (key2.Equals(row212)) {
																				E212.Append(key);
																			}
																			else {
																				if (str2.Equals("214,")) {
																					if (ok) {
																						row214=key.Substring(64,8);
																					}
																				}
																					
																				if (key2.Equals(row214)) {
																					E214.Append(key);
																				}
																				else {
																					if (str2.Equals("228,")) {
																						if (ok) {
																							row228=key.Substring(64,8);
																						}
																					}
																						
																					if (key2.Equals(row228)) {
																						E228.Append(key);
																					}	
																					else {
																						if (str2.Equals("230,")) {
																							if (ok) {
																								row230=key.Substring(64,8);
																								// For type 230, position 8 is read rather than 1 or
																								// 2 as for the other size fields.
																								zahl=StdMethoden.Zahl_auslesen(key,8);
																								if (zahl > Groes_230) Groes_230 = zahl;
																								Anzahl_230++;
																							}
																						}
																						if (key2.Equals(row230)) {
																							E230.Append(key);
																					
																						} 
																						else {
																							if (str2.Equals("304,")) {
																								if (ok) {
																									row304=key.Substring(64,8);
																									zahl=StdMethoden.Zahl_auslesen(key,1);
																									if (zahl > Groes_304) Groes_304 = zahl;
																									Anzahl_304++;
																								}
																							}
																			
																							if (key2.Equals(row304)) {
																							    E304.Append(key);
																						
																						     } 
																							else {
																								if (str2.Equals("308,")) {
																									if (ok) {
																										row308=key.Substring(64,8);
																									}
																								}
																								if (key2.Equals(row308)) {
																									E308.Append(key);
																								}
																								else {
																									if (str2.Equals("314,")) {
																										if (ok) {
																											row314=key.Substring(64,8);
                                                                                                            Anzahl_314++;
																										}
																									}
																									if (key2.Equals(row314)) {
																									 E314.Append(key);
																									} 
																									else {
																										if (str2.Equals("402,")) {
																											if (ok) {
																												row402=key.Substring(64,8);
																											}
																										}
																										if (key2.Equals(row402)) {
																											E402.Append(key);
																										}
																										else {
																											if (str2.Equals("404,")) {
																												if (ok) {
																													row404=key.Substring(64,8);
																												}
																											}
																											if (key2.Equals(row404)) {
																												E404.Append(key);
																											} 
																											else {
																												if (str2.Equals("406,")) {
																													if (ok) {
																														row406=key.Substring(64,8);
																													}
																												}
																												if (key2.Equals(row406)) {
																													E406.Append(key);
																												}
																												else {
																													if (str2.Equals("408,")) {
																													   if (ok) {
																														 row408=key.Substring(64,8);
																														 Anzahl_408++;
																					                                    }
																												     }
																												    if (key2.Equals(row408)) {
																													    E408.Append(key);
																												    } 
																												   else {
																													  if (str2.Equals("410,")) {
																														 if (ok) {
																															row410=key.Substring(64,8);
																															Anzahl_410++;
																														 }
																													  }
																													if (key2.Equals(row410)) {
																														  E410.Append(key);
																													}
																											   }
																										    }
																									    }
																								    }
																							}
																						 }
																					   }
																			       }
																		     } 
																		  }
																	   }
																    }
															    }
														    }
													    }
												    }
											    }
										    }
									    }
								    }
							    }
						     }
						    }
						   }
						  }
						break;
                 }
				// Only P records set key2, so PointerPrev keeps the pointer of the last P record
				// even when records of other sections come between.
				if(!(key2.Equals(""))) {
					PointerPrev=key2;
				}
				Index=Index+81;
			} // while (Index < Slength)

			// W404, W124 and W108 must exist before W410 is built, because it receives them. Each
			// object gets its parameter text and its directory entry text.
			W404 = new I404(E404.ToString(),E404A.ToString());
			W124 = new I124(E124.ToString(),E124A.ToString(),zaehlzeichenB);
			W108 = new I108(E108.ToString(),E108A.ToString(),zaehlzeichenE);
			W410 = new I410(E410.ToString(),E410A.ToString(),Anzahl_410,W404,W124,W108);
        } //void 

	} // class IgesDatei

	/// <summary>
	/// About window with labels for the name, version and description, plus a picture and icon
	/// loaded from the form's resources. Its size is fixed at 264 by 264 because the minimum and
	/// maximum sizes are equal.
	/// </summary>
	public class info: System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Designer component container; Dispose checks it for null before disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public info()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes components only when disposing is true, then lets the base Form release its own
		/// resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and places the controls. SuspendLayout and ResumeLayout(false) keep layout from
		/// running while properties are set, and the image and icon are loaded by name from the
		/// resources tied to this type.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(info));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "IGES-Viewer";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(248, 25);
			this.label2.TabIndex = 1;
			this.label2.Text = "Version: 1.0 Demo";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(48, 144);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(158, 83);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 105);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(248, 28);
			this.label3.TabIndex = 3;
			this.label3.Text = "Programm zur Darstellung von IGES-Dateien, die im normalen ASCII-Format vorliegen " +
				"";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// info
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(256, 237);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(264, 264);
			this.MinimumSize = new System.Drawing.Size(264, 264);
			this.Name = "info";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info über IGES-Viewer";
			this.ResumeLayout(false);

		}
	}
}

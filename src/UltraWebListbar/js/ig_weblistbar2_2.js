// UltraWebListbar client script: the up-level list bar and explorer bar, with the common helpers they call.

var ig_csom = window.ig_csom || {};
ig_csom.getElementById = function (id)
{
	return document.getElementById(id);
};

// Stops an event from bubbling and from doing its default action.
function ig_cancelEvent(e)
{
	e = e || window.event;
	if (e)
	{
		if (e.stopPropagation)
			e.stopPropagation();
		if (e.preventDefault)
			e.preventDefault();
		e.cancelBubble = true;
		e.returnValue = false;
	}
	return false;
}

// The client objects of the bars on the page, by LBarID.
var iglbar_bars = {};

// Sets the properties named in a comma separated list from the arguments, in order.
function iglbar_set(o, names, args)
{
	names = names.split(",");
	for (var i = 0; i < names.length; i++)
		o[names[i]] = args[i];
}

function iglbar_ListbarGroup()
{
	iglbar_set(this, "Id,Text,Key,Enabled,Class,ButtonClass,ButtonHoverClass,ButtonSelectedClass,ItemIconStyle,ItemSelectionStyle,TargetUrl,TargetFrame,Items", arguments);
}

function iglbar_ExplorerBarGroup()
{
	iglbar_set(this, "Id,Text,Key,Enabled,Class,Header,ItemIconStyle,ItemSelectionStyle,Expanded,TargetUrl,TargetFrame,Items", arguments);
}

function iglbar_Header()
{
	iglbar_set(this, "Expanded,Collapsed,Hover,IndicatorId,ImageId,LeftImageId,RightImageId", arguments);
}

function iglbar_HeaderStyle()
{
	iglbar_set(this, "Class,Indicator,Image,LeftImage,RightImage", arguments);
}

function iglbar_Item()
{
	iglbar_set(this, "Id,Text,Key,Class,HoverClass,SelectedClass,TargetUrl,TargetFrame,Image,SelectedImage,Enabled", arguments);
}

// Builds the client object of the bar LBarID, hooks its elements and fires InitializeListbar.
function iglbar_init(id)
{
	var l = new iglbar_Listbar(id);
	l.fire(8, null, null);
	return l;
}

// Toggles the explorer bar group whose expansion indicator is img.
function iglbar_toggleGroup(e, img)
{
	var at = img.id.lastIndexOf("_Group_"), l = iglbar_bars[img.id.substring(0, at)];
	ig_cancelEvent(e);
	l.toggle(l.Groups[parseInt(img.id.substring(at + 7), 10)], e);
}

// Keeps the image of a group being dragged under the mouse while the page scrolls.
function iglbar_autoScroll(el)
{
	var l = el && iglbar_bars[el.id];
	if (l && l.Drag && l.Drag.ghost)
		l.place(l.Drag);
}

// Hooks the mouse handlers of an item, a list bar group button or an explorer bar header.
function iglbar_hook(l, o, el)
{
	if (!el)
		return;
	el.onmouseover = function (e) { l.hover(o, el, true, e || window.event); };
	el.onmouseout = function (e) { l.hover(o, el, false, e || window.event); };
	el.onclick = function (e) { l.click(o, e || window.event); };
	if (o.Header)
	{
		el.ondblclick = function (e) { l.dblclick(o, e || window.event); };
		el.onmousedown = function (e) { l.down(o, e || window.event); };
	}
}

// Sets the source of the image id when both exist.
function iglbar_src(id, src)
{
	var img = ig_csom.getElementById(id);
	if (img && src)
		img.src = src;
}

// The client object of a bar (oListbar), built from <LBarID>_propsArray, _groupsArray and _eventArray.
function iglbar_Listbar(id)
{
	var p = window[id + "_propsArray"], sel, i, j, g, it;
	this.Id = id;
	this.Element = ig_csom.getElementById(id);
	this.UniqueID = window[id + "UniqueID"];
	this.Groups = window[id + "_groupsArray"];
	this.Events = window[id + "_eventArray"];
	this.ViewType = p[3];
	this.Enabled = p[4];
	this.AllowGroupMoving = p[3] == 1 && p[5] == 1;
	this.HeaderClickAction = p[6];
	this.GroupExpandEffect = p[7];
	this.SelectedGroup = this.Groups[p[1]];
	this.SelectedItem = null;
	this.Order = null;
	sel = p[3] == 1 ? [p[1], p[2]] : String(p[2]).split("i");
	for (i = 0; i < this.Groups.length; i++)
	{
		g = this.Groups[i];
		g.Index = i;
		g.Listbar = this;
		for (j = 0; j < g.Items.length; j++)
		{
			it = g.Items[j];
			it.Index = j;
			it.Group = g;
			it.Element = ig_csom.getElementById(it.Id);
			if (i == sel[0] && j == sel[1])
				this.SelectedItem = it;
			iglbar_hook(this, it, it.Element);
		}
		if (this.ViewType == 1)
		{
			g.RenderedExpanded = g.Expanded;
			iglbar_hook(this, g, ig_csom.getElementById(g.Id));
		}
		else
		{
			iglbar_hook(this, g, ig_csom.getElementById(g.Id + "_top"));
			iglbar_hook(this, g, ig_csom.getElementById(g.Id + "_bottom"));
		}
	}
	if (this.ViewType == 1)
		this.Element.style.display = "";
	iglbar_bars[id] = this;
}

var iglbar_proto = iglbar_Listbar.prototype;

// Whether the bar, and the group or item o with its group, are enabled.
iglbar_proto.active = function (o)
{
	return this.Enabled && o.Enabled && (!o.Group || o.Group.Enabled);
};

// Calls the client event handler number n of the event array; true when a Before* handler cancels.
iglbar_proto.fire = function (n, o, e)
{
	var f = window[this.Events[n][0]], ev = { cancel: false, event: e };
	if (typeof f != "function")
		return false;
	return (n == 8 ? f(this, ev) : f(this, o, ev)) === true || ev.cancel;
};

// Posts back at once when the server listens to the event number n.
iglbar_proto.post = function (n, id, name)
{
	if (this.Events[n][1])
		__doPostBack(this.UniqueID, id + ":" + name);
};

// Opens url in the frame (an iframe by id, else a window or frame by name); false without a url.
iglbar_proto.open = function (url, frame)
{
	var f = ig_csom.getElementById(frame);
	if (!url)
		return false;
	if (f && f.tagName == "IFRAME")
		f.src = url;
	else
		window.open(url, frame || "_self");
	return true;
};

// Writes the bar's state to the hidden field as the XML the server's LoadPostData reads.
iglbar_proto.save = function ()
{
	var s = "<Listbar SelectedGroup=\"" + this.SelectedGroup.Index + "\"", it = this.SelectedItem, i;
	if (it)
		s += " SelectedIndex=\"" + it.Group.Index + "i" + it.Index + "\"";
	if (this.Order)
		s += " GroupOrder=\"" + this.Order + "\"";
	s += "><Groups>";
	for (i = 0; this.ViewType == 1 && i < this.Groups.length; i++)
		s += "<Group" + i + " Expanded=\"" + this.Groups[i].Expanded + "\"/>";
	ig_csom.getElementById(this.UniqueID + "_hidden").value = encodeURIComponent(s + "</Groups></Listbar>");
};

iglbar_proto.hover = function (o, el, on, e)
{
	if (!this.active(o) || e.relatedTarget && el.contains(e.relatedTarget))
		return;
	this.fire(on ? 9 : 10, o, e);
	if (o.Group)
		this.paintItem(o, on);
	else if (o.Header)
		this.paintHeader(o, on);
	else
		el.cells[0].className = on ? o.ButtonHoverClass : o == this.SelectedGroup && el.id == o.Id + "_top" ? o.ButtonSelectedClass : o.ButtonClass;
};

iglbar_proto.click = function (o, e)
{
	if (o.Group)
	{
		// the script opens the item's TargetUrl: an anchor around its text does not navigate
		ig_cancelEvent(e);
		this.selectItem(o, e);
	}
	else if (!o.Header)
		this.selectGroup(o, e);
	else if (this.active(o) && !this.fire(14, o, e))
		this.open(o.TargetUrl, o.TargetFrame);
};

iglbar_proto.dblclick = function (g, e)
{
	var t = e.target || e.srcElement;
	if (!this.active(g) || t.id == g.Header.IndicatorId || this.fire(15, g, e))
		return;
	if (this.HeaderClickAction == 0)
		this.toggle(g, e);
};

// Paints an item as hovered, selected or normal: its class and its image.
iglbar_proto.paintItem = function (it, hover)
{
	var sel = it == this.SelectedItem;
	it.Element.className = hover ? it.HoverClass : sel ? it.SelectedClass : it.Class;
	if (it.Image)
		iglbar_src(it.Id + "_img", (hover || sel) && it.SelectedImage ? it.SelectedImage : it.Image);
};

// Paints an explorer bar header as hovered, expanded or collapsed: its class and images. The hover images were
// resolved for the state the group was rendered in: where they are that state's own, the current state's show.
iglbar_proto.paintHeader = function (g, hover)
{
	var h = g.Header, s = g.Expanded ? h.Expanded : h.Collapsed, r = g.RenderedExpanded ? h.Expanded : h.Collapsed, p = ["Indicator", "Image", "LeftImage", "RightImage"], i;
	ig_csom.getElementById(g.Id + "_header").className = hover ? h.Hover.Class : s.Class;
	for (i = 0; i < p.length; i++)
		iglbar_src(h[p[i] + "Id"], hover && h.Hover[p[i]] != r[p[i]] ? h.Hover[p[i]] : s[p[i]]);
};

// List bar: shows the group buttons above and below the selected group, its items and the bottom row.
iglbar_proto.selectGroup = function (g, e)
{
	var n = this.Groups.length, i, o, row;
	if (!this.active(g) || g == this.SelectedGroup || this.fire(4, g, e))
		return;
	this.SelectedGroup = g;
	for (i = 0; i < n; i++)
	{
		o = this.Groups[i];
		row = ig_csom.getElementById(o.Id + "_top");
		row.style.display = i <= g.Index ? "" : "none";
		row.cells[0].className = i == g.Index ? o.ButtonSelectedClass : o.ButtonClass;
		ig_csom.getElementById(o.Id + "_bottom").style.display = i > g.Index ? "" : "none";
		ig_csom.getElementById(this.Id + "_Items_" + i).style.display = i == g.Index ? "" : "none";
	}
	ig_csom.getElementById(this.Id + "_BotGroup").style.display = g.Index + 1 == n ? "none" : "";
	ig_csom.getElementById(this.Id + "_Items").className = g.Class;
	this.save();
	this.fire(0, g, e);
	if (!this.open(g.TargetUrl, g.TargetFrame))
		this.post(0, g.Id, "GroupSelected");
};

iglbar_proto.selectItem = function (it, e)
{
	var old = this.SelectedItem;
	if (!this.active(it) || this.fire(7, it, e))
		return;
	this.SelectedItem = it;
	if (old && old != it)
		this.paintItem(old, false);
	this.paintItem(it, false);
	this.save();
	this.fire(3, it, e);
	if (!this.open(it.TargetUrl, it.TargetFrame))
		this.post(3, it.Id, "ItemSelected");
};

// Explorer bar: expands or collapses a group, sliding its items when GroupExpandEffect is Slide.
iglbar_proto.toggle = function (g, e)
{
	var l = this, x = !g.Expanded, row = ig_csom.getElementById(g.Id + "_items"), div = row.getElementsByTagName("div")[0], h, n = 0;
	if (!this.active(g) || g.sliding || this.fire(x ? 6 : 5, g, e))
		return;
	g.Expanded = x;
	this.paintHeader(g, false);
	this.save();
	function done()
	{
		g.sliding = false;
		row.style.display = x ? "" : "none";
		l.fire(x ? 2 : 1, g, e);
		l.post(x ? 2 : 1, g.Id, x ? "GroupExpanded" : "GroupCollapsed");
	}
	if (this.GroupExpandEffect != 0 || !div)
		return done();
	g.sliding = true;
	row.style.display = "";
	h = div.scrollHeight;
	div.style.overflow = "hidden";
	(function step()
	{
		div.style.height = Math.round(h * (x ? n : 8 - n) / 8) + "px";
		if (n++ < 8)
			return setTimeout(step, 20);
		div.style.height = "100%";
		div.style.overflow = "";
		done();
	})();
};

// The visible position of each group, in group index order, as GroupOrder takes it: "<a>i<b>i...".
iglbar_proto.order = function ()
{
	var pos = [], n = 0, c = ig_csom.getElementById(this.Groups[0].Id + "_group").parentNode.firstChild;
	for (; c; c = c.nextSibling)
		if (c.tagName == "TABLE")
			pos[parseInt(c.id.substring(this.Id.length + 7), 10)] = n++;
	return pos.join("i") + "i";
};

// Explorer bar: a mouse down on a header may start a group drag.
iglbar_proto.down = function (g, e)
{
	var l = this, d = { g: g, x: e.clientX, y: e.clientY };
	if (!this.AllowGroupMoving || !this.active(g) || e.button > 1)
		return;
	if (e.preventDefault)
		e.preventDefault();
	function move(e)
	{
		l.drag(d, e || window.event);
	}
	function up(e)
	{
		document.removeEventListener("mousemove", move, false);
		document.removeEventListener("mouseup", up, false);
		l.drop(d, e || window.event);
	}
	this.Drag = d;
	document.addEventListener("mousemove", move, false);
	document.addEventListener("mouseup", up, false);
};

// Moves the image of the dragged header; the first move past a few pixels fires BeforeGroupMove.
iglbar_proto.drag = function (d, e)
{
	var t, s;
	if (d.cancel)
		return;
	if (!d.ghost)
	{
		if (Math.abs(e.clientX - d.x) + Math.abs(e.clientY - d.y) < 5)
			return;
		if (this.fire(11, d.g, e))
			return d.cancel = true;
		t = ig_csom.getElementById(d.g.Id + "_header");
		d.ghost = document.createElement("div");
		d.ghost.className = t.className;
		d.ghost.appendChild(document.createTextNode(d.g.Text));
		s = d.ghost.style;
		s.position = "absolute";
		s.width = t.offsetWidth + "px";
		s.opacity = "0.6";
		s.cursor = "move";
		s.zIndex = 10000;
		document.body.appendChild(d.ghost);
	}
	d.cx = e.clientX;
	d.cy = e.clientY;
	this.place(d);
	this.fire(13, d.g, e);
};

iglbar_proto.place = function (d)
{
	d.ghost.style.left = d.cx + (window.pageXOffset || document.documentElement.scrollLeft) + 4 + "px";
	d.ghost.style.top = d.cy + (window.pageYOffset || document.documentElement.scrollTop) + 4 + "px";
};

// Drops the dragged group before the first other group whose middle is below the mouse.
iglbar_proto.drop = function (d, e)
{
	var t = ig_csom.getElementById(d.g.Id + "_group"), old = this.order(), c, r;
	this.Drag = null;
	if (!d.ghost)
		return;
	document.body.removeChild(d.ghost);
	for (c = t.parentNode.firstChild; c; c = c.nextSibling)
		if (c != t && c.tagName == "TABLE" && e.clientY < (r = c.getBoundingClientRect()).top + r.height / 2)
			break;
	t.parentNode.insertBefore(t, c);
	if (this.order() == old)
		return;
	this.Order = this.order();
	this.save();
	this.fire(12, d.g, e);
};
